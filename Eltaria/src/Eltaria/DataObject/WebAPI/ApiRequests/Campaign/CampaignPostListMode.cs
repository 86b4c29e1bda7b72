/*
 * Display modes for campaign post lists: Wall 0, Timeline 1, Planning 2.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Campaign
{
    public enum CampaignPostListMode
    {
        Wall,
        Timeline,
        Planning
    }
}
