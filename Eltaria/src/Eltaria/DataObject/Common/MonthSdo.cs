/*
 * Months run from 0 to 11, so January is 0, one below DateTime.Month's 1.
 */
namespace Eltaria.DataObject.Common
{
    public enum MonthSdo
    {
        January,
        February,
        March,
        April,
        May,
        June,
        July,
        August,
        September,
        October,
        November,
        December
    }
}
