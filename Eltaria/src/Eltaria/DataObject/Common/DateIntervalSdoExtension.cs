/*
 * Maps each of four date intervals to a UTC start point and to a chart unit, using two lookup
 * tables keyed by the same interval values. The start dates are built by delegates, so each call
 * reads the clock at call time rather than a time fixed when the type loads.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Common
{
    public static class DateIntervalSdoExtension
    {
        /// <summary>
        /// Each delegate subtracts its interval from the current UTC time; LastMonth and LastYear
        /// use calendar arithmetic, so their length in days varies.
        /// </summary>
        private static Dictionary<DateIntervalSdo, Func<DateTime>> _factory = new Dictionary<DateIntervalSdo, Func<DateTime>>()
        {
            { DateIntervalSdo.LastDay, () => DateTime.UtcNow.AddDays(-1) },
            { DateIntervalSdo.LastWeek, () => DateTime.UtcNow.AddDays(-7) },
            { DateIntervalSdo.LastMonth, () => DateTime.UtcNow.AddMonths(-1) },
            { DateIntervalSdo.LastYear, () => DateTime.UtcNow.AddYears(-1) }
        };

        /// <summary>
        /// LastWeek and LastMonth both chart by day, so only the day and year intervals use the
        /// hour and month units.
        /// </summary>
        private static Dictionary<DateIntervalSdo, Func<DateChartUnitSdo>> _unitfactory = new Dictionary<DateIntervalSdo, Func<DateChartUnitSdo>>()
        {
            { DateIntervalSdo.LastDay, () => DateChartUnitSdo.HourUnit },
            { DateIntervalSdo.LastWeek, () => DateChartUnitSdo.DayUnit },
            { DateIntervalSdo.LastMonth, () => DateChartUnitSdo.DayUnit },
            { DateIntervalSdo.LastYear, () => DateChartUnitSdo.MonthUnit}
        };

        public static DateChartUnitSdo GetChartDateUnit(this DateIntervalSdo di)
        {
            // An interval value missing from the table makes the indexer throw
            // KeyNotFoundException instead of returning a default unit.
            return _unitfactory[di]();
        }

        public static DateTime GetUtcDate(this DateIntervalSdo di)
        {
            // Same lookup rule as the chart unit: an unlisted interval throws
            // KeyNotFoundException.
            return _factory[di]();
        }
    }
}
