/*
 * Controller response returning user profile field settings as a list of
 * UserProfileFieldSettingsSdo items, with no other fields of its own.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.User.Profile;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Company
{
    public class CompanyUserProfileFieldSettingsResponse : ControllerResponsePcl
    {
        public List<UserProfileFieldSettingsSdo> Settings { get; set; }
    }
}
