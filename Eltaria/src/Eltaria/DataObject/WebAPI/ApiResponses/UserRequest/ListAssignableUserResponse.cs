/*
 * Response returning two separate sequences of light user objects, a scoped set and an admin set.
 * Both stay null until assigned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.User;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserRequest
{
    public class ListAssignableUserResponse : ControllerResponsePcl
    {
        public IEnumerable<UserLightSdo> ScopedUsers { get; set; }

        public IEnumerable<UserLightSdo> AdminUsers { get; set; }

        public ListAssignableUserResponse()
        {
        }
    }
}
