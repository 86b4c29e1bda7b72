/*
 * Paged admin campaign list response: each campaign is wrapped with its entity actions, and paging
 * details for the current page sit alongside.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Campaign;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Campaign
{
    public class ListCampaignsResponse : ControllerResponsePcl
    {
        public IEnumerable<EntityActionsWrapper<AdminCampaignSdo>> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
