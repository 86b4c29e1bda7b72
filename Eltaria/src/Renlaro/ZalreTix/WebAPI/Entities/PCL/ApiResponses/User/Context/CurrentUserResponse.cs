/*
 * Returns the current user's profile as a single UserProfileSdo.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.User.Profile;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context
{
    public class CurrentUserResponse : ControllerResponsePcl
    {
        public UserProfileSdo User { get; set; }
    }
}
