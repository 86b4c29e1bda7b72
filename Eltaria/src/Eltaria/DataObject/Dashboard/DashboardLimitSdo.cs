/*
 * Four lowercase ranges; last7days is 0 and the default.
 */
namespace Eltaria.DataObject.Dashboard
{
    public enum DashboardLimitSdo
    {
        last7days,
        last30days,
        last6months,
        last12months,
    }
}
