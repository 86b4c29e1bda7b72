/*
 * Three values, numbered by position: ErrorMessage 0, HtmlText 1, Blacklist 2.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Moderation
{
    public enum ModerationResultTypeSdo
    {
        ErrorMessage, HtmlText,
        Blacklist
    }
}
