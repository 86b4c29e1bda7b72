/*
 * Returns one page of released communication items, each wrapped with its entity actions, plus the
 * paging details for the full list.
 */
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Communication;
using Eltaria.DataObject.PermissionScope;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Communication
{
    public class CommunicationReleasedListResponsePcl : ControllerResponsePcl
    {
        public CommunicationReleasedListResponsePcl() { }

        public List<EntityActionsWrapper<CommunicationReleasedItemSdo>> PaginatedList { get; set; }

        public PagingItemSdo PagingInfos { get; set; }
    }
}
