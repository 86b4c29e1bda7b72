/*
 * Returns a summary of a user's permissions; the bool constructor passes its flag to the base and,
 * like the empty one, leaves the summary null.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.User.Permissions;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.UserPermission
{
    public class ListUserPermissionsResponsePCL : ControllerResponsePcl
    {
        public ListUserPermissionsResponsePCL()
        {
        }

        public ListUserPermissionsResponsePCL(bool success) : base(success)
        {
        }

        public UserPermissionsSummarySdo UserPermissionsSummary { get; set; }
    }
}
