/*
 * Time filters for campaign posts: All 0, Past 1, Present 2, Future 3.
 */
namespace Eltaria.DataObject.WebAPI.ApiRequests.Campaign
{
    public enum CampaignPostListFilterPeriod
    {
        All = 0,
        Past = 1,
        Present = 2,
        Future = 3
    }
}
