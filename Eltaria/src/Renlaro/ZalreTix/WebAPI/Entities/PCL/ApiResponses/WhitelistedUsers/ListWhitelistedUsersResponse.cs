/*
 * Returns one page of whitelisted users, along with the total page count needed for paging.
 */
using Eltaria.DataObject.WhitelistedUsers;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.WhitelistedUsers
{
    public class ListWhitelistedUsersResponse : ControllerResponsePcl
    {
        public List<WhitelistedUserSdo> WhitelistedUsers { get; set; }

        public int PageCount { get; set; }
    }
}
