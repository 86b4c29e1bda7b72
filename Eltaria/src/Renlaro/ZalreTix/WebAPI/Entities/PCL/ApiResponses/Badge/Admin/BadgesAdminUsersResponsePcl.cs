/*
 * Paged response of user badge objects for admins, with paging details for the current page.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Common;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge.Admin
{
    public class BadgesAdminUsersResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<UserBadgeSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
