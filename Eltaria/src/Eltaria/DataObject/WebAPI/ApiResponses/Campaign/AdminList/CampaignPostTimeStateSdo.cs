/*
 * Explicit values: Past is 0 and so the default, Present 1, Coming 2.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.Campaign.AdminList
{
    public enum CampaignPostTimeStateSdo
    {
        Past = 0,
        Present = 1,
        Coming = 2
    }
}
