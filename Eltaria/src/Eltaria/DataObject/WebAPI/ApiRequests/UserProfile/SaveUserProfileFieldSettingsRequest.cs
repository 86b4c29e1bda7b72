using Eltaria.DataObject.User.Profile;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.UserProfile
{
    /// <summary>
    /// List user profile fields request PCL
    /// </summary>
    public class SaveUserProfileFieldSettingsRequest 
    {

        /// <summary>
        /// Null when omitted, as there is no empty default.
        /// </summary>
        public List<UserProfileFieldSettingsSdo> Settings { get; set; }
    }
}
