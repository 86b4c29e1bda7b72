using System.Globalization;
using Android.Views;
using Com.Solvovia.Calendar.View;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Calendar
{
    /// <summary>
    /// Writes the abbreviated day names of the current culture in the header of the month calendar
    /// and of the week calendar, starting from the first day of the week it is given.
    /// </summary>
    public class MonthHeaderBinder : Java.Lang.Object, IMonthHeaderFooterBinder, IWeekHeaderFooterBinder
    {
        readonly Org.Threeten.BP.DayOfWeek _firstDayOfWeek;

        public MonthHeaderBinder(Org.Threeten.BP.DayOfWeek firstDayOfWeek)
        {
            _firstDayOfWeek = firstDayOfWeek;
        }

        public Java.Lang.Object Create(View view) => new HeaderViewContainer(view);

        public void Bind(Java.Lang.Object container, Java.Lang.Object data)
        {
            if (container is not HeaderViewContainer header)
                return;

            var dayNames = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
            // Threeten numbers the days from Monday = 1 to Sunday = 7, .NET from Sunday = 0.
            int first = (_firstDayOfWeek?.Value ?? 1) % 7;
            for (int i = 0; i < header.Labels.Count && i < 7; i++)
            {
                var label = header.Labels[i];
                label.Text = dayNames[(first + i) % 7];
                label.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
            }
        }
    }
}
