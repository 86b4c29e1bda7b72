using System;
using Com.Solvovia.Calendar.Core;
using Kotlin.Jvm.Functions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Calendar
{
    /// <summary>
    /// The week calendar's scroll listener: hands each week scrolled to on to the given action.
    /// </summary>
    public class WeekScrollListener : Java.Lang.Object, IFunction1
    {
        readonly Action<Week> _onWeekScrolled;

        public WeekScrollListener(Action<Week> onWeekScrolled)
        {
            _onWeekScrolled = onWeekScrolled;
        }

        public Java.Lang.Object Invoke(Java.Lang.Object p0)
        {
            if (p0 is Week week)
                _onWeekScrolled?.Invoke(week);
            return null;
        }
    }
}
