/*
 * Returns a lightweight list of users for the gift admin screens.
 */
using Eltaria.DataObject.User;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Gift
{
    public class GiftAdminUsersLightResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<UserLightSdo> Users { get; set; }
    }
}
