/*
 * Reports true for every week-of-month value except Last.
 */
namespace Eltaria.DataObject.Common
{
    public static class WeekOfMonthSdoExtensions
    {
        public static bool IsAscResearch(this WeekOfMonthSdo wom)
        {
            return wom != WeekOfMonthSdo.Last;
        }
    }
}
