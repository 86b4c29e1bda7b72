/*
 * Controller response returning one page of profile admin entries, together with paging
 * information that describes that page.
 */
using System.Collections.Generic;

using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope.AdminProfile;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Profile.Admin
{
    public class ProfileAdminListResponse : ControllerResponsePcl
    {
        public List<ProfileAdminListSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
