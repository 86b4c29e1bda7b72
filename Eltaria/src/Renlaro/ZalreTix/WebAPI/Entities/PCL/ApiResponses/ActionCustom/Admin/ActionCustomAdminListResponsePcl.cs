/*
 * Paged admin list response: each custom action type is wrapped with its entity actions, and
 * paging details travel alongside the list.
 */
using System.Collections.Generic;
using Eltaria.DataObject.ActionType;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ActionCustom.Admin
{
    public class ActionCustomAdminListResponsePcl : ControllerResponsePcl
    {
        public List<EntityActionsWrapper<ActionTypeCustomAdminSdo>> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
