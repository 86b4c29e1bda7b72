/*
 * One page of GlobalNotificationUserSdo entries plus the PagingItemSdo paging details, on top of
 * ControllerResponsePcl's inherited fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Notifications.Global;
using System.Collections.Generic;
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Notifications.Global
{
    public class GlobalNotificationUserListResponse : ControllerResponsePcl
    {
        public PagingItemSdo PagingInfos { get; set; }
        public IList<GlobalNotificationUserSdo> PaginatedList { get; set; }
    }
}
