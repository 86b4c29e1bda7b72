/*
 * Extension methods that map a dashboard period to a translation key, a chart interval, and
 * whether the interval can be shown.
 */
namespace Eltaria.DataObject.Dashboard
{
    public static class DashboardLimitExtensionSdo
    {

        public static string GetTradKey(this DashboardLimitSdo limit)
        {
            switch (limit)
            {
                case DashboardLimitSdo.last7days:
                    return "DASHBOARD_LAST_7_DAYS";
                case DashboardLimitSdo.last30days:
                    return "DASHBOARD_LAST_30_DAYS";
                case DashboardLimitSdo.last6months:
                    return "DASHBOARD_LAST_6_MONTHS";
                case DashboardLimitSdo.last12months:
                    return "DASHBOARD_LAST_12_MONTHS";
                default:
                    // An unrecognised period returns an empty key instead of throwing.
                    return "";
            }
        }

        public static EnumIntervalSdo GetInterval(this DashboardLimitSdo limit)
        {
            switch (limit)
            {
                case DashboardLimitSdo.last7days:
                case DashboardLimitSdo.last30days:
                    return EnumIntervalSdo.DAY;
                // Every period other than the 7-day and 30-day ones, including unrecognised
                // values, maps to MONTH.
                default:
                    return EnumIntervalSdo.MONTH;
            }
        }

        /// <summary>
        /// True exactly for the two periods that GetInterval maps to DAY.
        /// </summary>
        public static bool CanShowInterval(this DashboardLimitSdo limit)
        {
            return limit == DashboardLimitSdo.last7days || limit == DashboardLimitSdo.last30days;
        }

    }
}
