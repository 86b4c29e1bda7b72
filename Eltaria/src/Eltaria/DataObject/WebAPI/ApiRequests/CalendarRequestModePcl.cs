/*
 * Calendar span for an API request: MONTH 0, WEEK 1, DAY 2.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests
{
    public enum CalendarRequestModePcl
    {
        MONTH,
        WEEK,
        DAY
    }
}
