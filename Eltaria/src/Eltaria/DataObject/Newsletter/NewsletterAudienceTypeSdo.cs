/*
 * How a newsletter audience is chosen: groups (0) or targeting (1).
 */
namespace Eltaria.DataObject.Newsletter
{
    public enum NewsletterAudienceTypeSdo
    {
        groups,
        targeting
    }
}
