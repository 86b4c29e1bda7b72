/*
 * Returns a sequence of lightweight user objects for the badge admin screens.
 */
using System.Collections.Generic;
using Eltaria.DataObject.User;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge.Admin
{
    public class BadgesAdminUsersLightResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<UserLightSdo> Users { get; set; }
    }
}
