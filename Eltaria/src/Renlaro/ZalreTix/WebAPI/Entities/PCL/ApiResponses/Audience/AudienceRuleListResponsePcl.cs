/*
 * Paged response of audience items, carrying the page's list and its paging details; both stay
 * null unless set.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Audience;
using Eltaria.DataObject.Common;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Audience
{
	public class AudienceRuleListResponsePcl : ControllerResponsePcl
	{
		public AudienceRuleListResponsePcl() { }
		public PagingItemSdo PagingInfos { get; set; }
		public IList<AudienceItemSdo> PaginatedList { get; set; }
	}
}
