/*
 * Selects whether a calendar request covers a month, week or day.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.SocialMediaPublishing
{
    public enum CalendarRequestModePcl
    {
        MONTH,
        WEEK,
        DAY
    }
}
