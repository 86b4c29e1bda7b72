/*
 * Campaign edit filter: optional keywords, selectable accounts and chosen social account ids, both
 * lists starting empty.
 */
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.Campaign;

public class AdminCampaignEditCriteria
{
    public string? Keywords { get; set; }
    public List<SelectListItemSdo> Accounts { get; set; } = new List<SelectListItemSdo>();
    public List<string> SocialAccountIds { get; set; } = new List<string>();
}
