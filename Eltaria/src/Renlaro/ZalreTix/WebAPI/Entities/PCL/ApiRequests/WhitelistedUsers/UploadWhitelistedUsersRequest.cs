/*
 * Carries the list of whitelisted user entries sent in one upload request.
 */
using System.Collections.Generic;
using Eltaria.DataObject.WhitelistedUsers;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.WhitelistedUsers
{
    public class UploadWhitelistedUsersRequest
    {
        public List<WhitelistedUserSdo> Users { get; set; }
    }
}
