/*
 * Returns one page of newsletter configurations, each wrapped with its entity actions, along with
 * the paging details for the full list.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Newsletter;
using Eltaria.DataObject.PermissionScope;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Communication
{
    public class CommunicationConfigListResponsePcl : ControllerResponsePcl
    {
        public CommunicationConfigListResponsePcl() { }

        public List<EntityActionsWrapper<NewsletterConfigItemSdo>> PaginatedList { get; set; }

        public PagingItemSdo PagingInfos { get; set; }
    }
}
