/*
 * Response carrying one GlobalNotificationSdo on top of ControllerResponsePcl's inherited fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Notifications.Global;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Notifications.Global
{
    public class GetGlobalNotificationResponse : ControllerResponsePcl
    {
        public GlobalNotificationSdo Notification { get; set; }
    }
}
