/*
 * Returns the current user's mail preferences as a single profile data object.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.User.Profile;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context
{
    public class CurrentUserMailPreferencesResponse : ControllerResponsePcl
    {
        public UserProfileMailPreferencesSdo MailPreferences { get; set; }
    }
}
