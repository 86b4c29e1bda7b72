/*
 * Admin badge assignment settings response; the constructor that takes settings stores them and
 * sets Success to true, while the empty one leaves Success unset.
 */
using Eltaria.DataObject.Badge.Assignments;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge.GivenByMember
{
    public class AdminEditSettingsResponsePcl : ControllerResponsePcl
    {
        public AdminEditSettingsResponsePcl() { }
        public AdminEditSettingsResponsePcl(BadgeAssignmentsAdminSettingsSdo settings) { Settings = settings; Success = true; }
        public BadgeAssignmentsAdminSettingsSdo Settings { get; set; }
    }
}
