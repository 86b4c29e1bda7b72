/*
 * Three chart time units; HourUnit is 0 and the default.
 */
namespace Eltaria.DataObject.Common
{
    public enum DateChartUnitSdo
    {
        HourUnit,
        DayUnit,
        MonthUnit
    }
}
