/*
 * Admin campaign filter: optional keywords plus social account ids, starting empty.
 */
namespace Eltaria.DataObject.Campaign;

public class AdminCampaignCriteria
{
    public string? Keywords { get; set; }
    public List<string> SocialAccountIds { get; set; } = new List<string>();
}
