/*
 * Explicit values 0 to 3; Unknow is 0, so it is what default yields.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.Campaign.AdminList
{
    public enum CampaignPostPeriodStateSdo
    {
        Unknow = 0,
        Past = 1,
        Present = 2,
        Planned = 3
    }
}
