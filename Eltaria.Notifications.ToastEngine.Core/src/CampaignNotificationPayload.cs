/*
 * Holds two color strings as a payload type implementing IToastPayload.
 */
namespace Eltaria.Notifications.ToastEngine.Core
{
    public class CampaignNotificationPayload : IToastPayload
    {
        public string ColorHeader { get; set; }
        public string ColorText { get; set; }
    }
}
