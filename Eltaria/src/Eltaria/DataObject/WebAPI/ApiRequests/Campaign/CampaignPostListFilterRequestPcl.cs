/*
 * Carries a campaign post listing query by period and mode. Page and ItemPerPage have no defaults
 * or ranges, so both are 0 when omitted.
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Campaign
{
	public class CampaignPostListFilterRequestPcl
	{
		public CampaignPostListFilterRequestPcl()
		{
		}

		public int Page { get; set; }

		public int ItemPerPage { get; set; }

		public CampaignPostListFilterPeriod Period { get; set; }
		public CampaignPostListMode Mode { get; set; }
	}
}
