/*
 * Sorts a campaign list on one field; Priority ranks this rule among several sorting rules.
 */
namespace Eltaria.DataObject.Campaign
{
    public class CampaignListSortingSdo
    {
        public CampaignListFieldSdo Field { get; set; }
        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }
}
