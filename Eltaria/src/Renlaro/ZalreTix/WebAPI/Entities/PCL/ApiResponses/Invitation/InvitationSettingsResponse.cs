/*
 * Wraps the invitation settings in the shared controller response.
 */
using Eltaria.DataObject.Invitation;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Invitation
{
    public class InvitationSettingsResponse : ControllerResponsePcl
    {
        public InvitationSettingsSdo Settings { get; set; }
    }
}
