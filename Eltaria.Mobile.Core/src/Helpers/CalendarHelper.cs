/*
 * Expands one date into lists of consecutive days: the seven days of its week, the 365 days before
 * it, or the 365 days after it. Each returns a list built at once, and only the week method
 * returns null instead of failing at the DateTime limits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static System.Net.Mime.MediaTypeNames;

namespace Eltaria.Mobile.Core.Helpers
{
    public static class CalendarHelper
    {
        public static IEnumerable<DateTime> GetAllDaysOfWeek(this DateTime date, DayOfWeek startDay = DayOfWeek.Monday)
        {
            try
            {
                // AddDays would throw at either end of the DateTime range, so null is returned
                // here, and the catch below also returns null for any other failure.
                if (date == DateTime.MinValue || date == DateTime.MaxValue)
                {
                    return null;
                }

                // Steps back to the chosen first day of the week. For example, Sunday (0) with a
                // Monday (1) start gives (0 - 1 + 7) % 7 = 6 days back.
                DateTime startDate = date.AddDays(-(((int)date.DayOfWeek - (int)startDay + 7) % 7));

                var range = (int)(startDate.AddDays(7) - startDate).TotalDays;
                return Enumerable.Range(0, range).Select(x => startDate.AddDays(x)).ToList();
            }
            catch (Exception e)
            {
                return null;
            }

        }

        public static IEnumerable<DateTime> GetAllPreviousDaysOfYear(this DateTime date)
        {
            DateTime startDate = date.AddDays(-365);
            // The list runs from date minus 365 up to the day before date, so date itself is left
            // out.
            return Enumerable.Range(0, 365).Select(x => startDate.AddDays(x)).ToList();
        }

        public static IEnumerable<DateTime> GetAllNextDaysOfYear(this DateTime date)
        {
            date = date.AddDays(+1);
            return Enumerable.Range(0, 365).Select(x => date.AddDays(x)).ToList();
        }
    }
}
