/*
 * Response carrying a list of user profile field settings, named by full namespace path, which
 * stays null until assigned.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserProfile
{
    public class GetFieldSettingsResponse : ControllerResponsePcl
    {
        public List<Eltaria.DataObject.User.Profile.UserProfileFieldSettingsSdo> Settings { get; set; }
    }
}
