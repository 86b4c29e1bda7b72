/*
 * Groups the profile settings object with a list of company registration info values so both
 * travel in one save request.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration;
using Eltaria.DataObject.User.Profile;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users
{
    public class SaveUserSettingsRequest
    {
        public UserProfileSettingsSdo UserProfileSettings { get; set; }
        public List<CompanyUserRegistrationInfoValue> CompanyUserRegistrationInfoValues { get; set; }
    }
}
