using System;
using Com.Solvovia.Calendar.Core;
using Kotlin.Jvm.Functions;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Calendar
{
    /// <summary>
    /// The month calendar's scroll listener: hands each month scrolled to on to the given action.
    /// </summary>
    public class MonthScrollListener : Java.Lang.Object, IFunction1
    {
        readonly Action<CalendarMonth> _onMonthScrolled;

        public MonthScrollListener(Action<CalendarMonth> onMonthScrolled)
        {
            _onMonthScrolled = onMonthScrolled;
        }

        public Java.Lang.Object Invoke(Java.Lang.Object p0)
        {
            if (p0 is CalendarMonth month)
                _onMonthScrolled?.Invoke(month);
            return null;
        }
    }
}
