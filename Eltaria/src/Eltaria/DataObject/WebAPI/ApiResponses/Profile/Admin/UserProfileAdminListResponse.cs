/*
 * Controller response returning one page of user profile admin entries, together with paging
 * information that describes that page.
 */
using System.Collections.Generic;

using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope.UserProfileAdmin;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Profile.Admin
{
    public class UserProfileAdminListResponse : ControllerResponsePcl
    {
        public List<UserProfileAdminListSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
