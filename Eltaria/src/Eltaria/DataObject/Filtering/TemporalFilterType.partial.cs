/*
 * Interprets temporal filter presets: how many days and months each covers, the dates to plot on a
 * graph, and the translation key of its label. GetGraphDateList gives daily points for presets up
 * to 30 days and month-start points for the 6- and 12-month presets. It counts back from the
 * current UTC date, newest first, using GetNbDays and GetNbMonths for the counts. Unknown values
 * give 0 days, 0 months, an empty list and the 7-day label.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Filtering
{
    public static class TemporalFilterTypeSdoExtensions
    {

        public static bool IsMonthAxis(this TemporalFilterTypeSdo limitType)
        {
            // Only Last6Months (180) and Last12Months (360) are over 31 days. Unknown presets give
            // 0, so they use a day axis.
            return limitType.GetNbDays() > 31;
        }

        /// <summary>
        /// Return the number of days to go back in time.
        /// </summary>
        public static int GetNbDays(this TemporalFilterTypeSdo t)
        {
            // Yesterday counts 2 days because its range covers today and yesterday, matching the
            // two dates in GetGraphDateList. Last12Months counts 12 × 30 = 360 days.
            switch(t)
            {
                case TemporalFilterTypeSdo.Today:
                    return 1;
                case TemporalFilterTypeSdo.Yesterday:
                    return 2;
                case TemporalFilterTypeSdo.Lastweek:
                    return 7;
                case TemporalFilterTypeSdo.Last30Days:
                    return 30;
                case TemporalFilterTypeSdo.Last6Months:
                    return 180;
                case TemporalFilterTypeSdo.Last12Months:
                    return 360;
            }

            return 0;
        }

        public static int GetNbMonths(this TemporalFilterTypeSdo t)
        {
            switch (t)
            {
                // Every preset of 30 days or less counts as one month.
                case TemporalFilterTypeSdo.Today:
                case TemporalFilterTypeSdo.Yesterday:
                case TemporalFilterTypeSdo.Lastweek:
                case TemporalFilterTypeSdo.Last30Days:
                    return 1;
                case TemporalFilterTypeSdo.Last6Months:
                    return 6;
                case TemporalFilterTypeSdo.Last12Months:
                    return 12;
            }

            return 0;
        }

        public static List<DateTime> GetGraphDateList(this TemporalFilterTypeSdo t)
        {
            switch (t)
            {
                case TemporalFilterTypeSdo.Today:
                    List<DateTime> todayList = new List<DateTime>();
                    todayList.Add(DateTime.UtcNow.Date);
                    return todayList;
                case TemporalFilterTypeSdo.Yesterday:
                    List<DateTime> yesterdayList = new List<DateTime>();
                    // Both dates are midnight UTC: today first, then the day before.
                    yesterdayList.Add(DateTime.UtcNow.Date);
                    yesterdayList.Add(DateTime.UtcNow.Date.AddDays(-1));
                    return yesterdayList;
                case TemporalFilterTypeSdo.Lastweek:
                case TemporalFilterTypeSdo.Last30Days:
                    // Lastweek gives 7 entries, today and the 6 days before it. Last30Days gives
                    // 30 entries, today back to 29 days ago.
                    DateTime day = DateTime.UtcNow.Date;
                    List<DateTime> dayList = new List<DateTime>{ day };
                    int nbDays = t.GetNbDays();
                    for (int i = 1; i < nbDays; i++)
                    {
                        dayList.Add(day.AddDays(-i));
                    }
                    return dayList;
                case TemporalFilterTypeSdo.Last6Months:
                case TemporalFilterTypeSdo.Last12Months:
                    DateTime today = DateTime.UtcNow.Date;
                    // Points fall on the first of each month, starting with the current one.
                    // AddMonths crosses year boundaries, so Last6Months requested in March gives
                    // March back to October.
                    DateTime monthDay = new DateTime(today.Year, today.Month, 1);
                    List<DateTime> monthList = new List<DateTime> { monthDay };
                    int nbMonth = t.GetNbMonths();
                    for (int i = 1; i < nbMonth; i++)
                    {
                        monthList.Add(monthDay.AddMonths(-i));
                    }
                    return monthList;
            }

            // Presets without a case get an empty list.
            return new List<DateTime>();
        }

        public static string GetTrad(this TemporalFilterTypeSdo limit)
        {
            switch (limit)
            {
                case TemporalFilterTypeSdo.Yesterday:
                    return "FILTER_YESTERDAY";
                case TemporalFilterTypeSdo.Today:
                    return "FILTER_TODAY";
                case TemporalFilterTypeSdo.Lastweek:
                    return "FILTER_LAST_7DAYS";
                case TemporalFilterTypeSdo.Last30Days:
                    return "FILTER_LAST_30DAYS";
                case TemporalFilterTypeSdo.Last6Months:
                    return "FILTER_LAST_6MONTHS";
                case TemporalFilterTypeSdo.Last12Months:
                    return "FILTER_LAST_12MONTHS";
            }
            // Unknown presets fall back to the 7-day label key.
            return "FILTER_LAST_7DAYS";
        }
    }
}
