/*
 * Plain list of light user records, not a controller response subclass.
 */
using System.Collections.Generic;

using Eltaria.DataObject.User;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Profile.Admin
{
    public class UserSearchResponse
    {
        public List<UserLightSdo> Users { get; set; }
    }
}
