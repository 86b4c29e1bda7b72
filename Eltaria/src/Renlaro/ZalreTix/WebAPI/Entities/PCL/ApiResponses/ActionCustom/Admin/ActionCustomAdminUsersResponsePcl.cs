/*
 * Paged response of users linked to custom actions, with the current page's items and a paging
 * info object.
 */
using System.Collections.Generic;
using Eltaria.DataObject.ActionType;
using Eltaria.DataObject.Common;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ActionCustom.Admin
{
    public class ActionCustomAdminUsersResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<UserActionCustomSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
