using System;
using Org.Threeten.BP;

namespace Renlaro.Eltaria.Mobile.Droid.Fragments.Calendar
{
    /// <summary>
    /// Conversions between .NET dates and the calendar's Threeten dates.
    /// </summary>
    public static class LocalDateExtensions
    {
        /// <summary>The day of the date; its time is dropped.</summary>
        public static LocalDate ToLocalDate(this DateTime date) => LocalDate.Of(date.Year, date.Month, date.Day);

        public static YearMonth GetYearMonth(this LocalDate date) => YearMonth.Of(date.Year, date.MonthValue);

        /// <summary>Threeten numbers the days from Monday = 1 to Sunday = 7, .NET from Sunday = 0.</summary>
        public static Org.Threeten.BP.DayOfWeek ToDayOfWeek(this System.DayOfWeek dayOfWeek) => Org.Threeten.BP.DayOfWeek.Of(dayOfWeek == System.DayOfWeek.Sunday ? 7 : (int)dayOfWeek);
    }
}
