/*
 * One page of global notifications, each wrapped in an EntityActionsWrapper, plus the
 * PagingItemSdo paging details.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Notifications.Global;
using Eltaria.DataObject.PermissionScope;
using System.Collections.Generic;
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Notifications.Global
{
    public class GlobalNotificationListResponse : ControllerResponsePcl
    {
        public List<EntityActionsWrapper<GlobalNotificationSdo>> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
