/*
 * Maps a chart date unit to the custom date format string used for it, from minute precision down
 * to month and year.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Common
{
    public static class DateChartUnitSdoExtension
    {
        private static Dictionary<DateChartUnitSdo, string> _factory = new Dictionary<DateChartUnitSdo, string>
        {
            { DateChartUnitSdo.HourUnit, "MM/dd/yyyy HH:mm" },
            { DateChartUnitSdo.DayUnit, "MM/dd/yyyy" },
            { DateChartUnitSdo.MonthUnit, "MM/yyyy" }
        };

        /// <summary>
        /// Any unit missing from the dictionary throws KeyNotFoundException.
        /// </summary>
        public static string GetDateFormat(this DateChartUnitSdo dus) => _factory[dus];
    }
}
