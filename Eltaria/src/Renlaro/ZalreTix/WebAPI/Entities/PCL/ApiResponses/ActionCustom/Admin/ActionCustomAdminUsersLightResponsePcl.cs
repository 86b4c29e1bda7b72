/*
 * Response carrying a sequence of lightweight user objects on top of the base controller response.
 */
using System.Collections.Generic;
using Eltaria.DataObject.User;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ActionCustom.Admin
{
    public class ActionCustomAdminUsersLightResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<UserLightSdo> Users { get; set; }
    }
}
