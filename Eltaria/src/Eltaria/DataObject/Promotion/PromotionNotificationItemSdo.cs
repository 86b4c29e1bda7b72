/*
 * A promotion item that carries a notification; the constructor fixes its type to Notification.
 */
using Eltaria.DataObject.Notifications;

namespace Eltaria.DataObject.Promotion
{
    public class PromotionNotificationItemSdo : PromotionItemSdo
    {
        public PromotionNotificationItemSdo() : base(PromotionItemTypeSdo.Notification)
        {
        }
        public Notification NotificationInfos { get; set; }
    }
}
