/*
 * Returns one page of external search endpoints, each wrapped with its entity actions, plus paging
 * details for the whole list.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.ExternalSearch;
using Eltaria.DataObject.PermissionScope;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ExternalSearch
{
    public class AdminExternalSearchListResponse : ControllerResponsePcl
    {
        public IEnumerable<EntityActionsWrapper<SearchEndpointSdo>> PaginatedList { get; set; }

        public PagingItemSdo PagingInfos { get; set; }
    }
}
