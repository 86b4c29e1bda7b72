/*
 * Admin-side campaign states with explicit values; NONE at 0 is the default.
 */
namespace Eltaria.DataObject.Campaign
{
    public enum AdminCampaignStateSdo
    {
        NONE = 0,
        CREATED = 1,
        INPROGRESS = 2,
        COMPLETED = 3,
        ARCHIVED = 4,
        DRAFT = 5,
    }
}
