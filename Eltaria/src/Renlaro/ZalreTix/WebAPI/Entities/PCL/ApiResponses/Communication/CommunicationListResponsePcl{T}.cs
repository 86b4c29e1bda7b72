/*
 * Generic page of communication items, each wrapped with its entity actions, plus paging details;
 * T must be CommunicationItemSdo or a subclass of it.
 */
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Communication;
using Eltaria.DataObject.PermissionScope;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Communication
{
    public partial class CommunicationListResponsePcl<T> : ControllerResponsePcl
        where T : CommunicationItemSdo
    {
        public CommunicationListResponsePcl() { }

        public List<EntityActionsWrapper<T>> PaginatedList { get; set; }

        public PagingItemSdo PagingInfos { get; set; }
    }
}
