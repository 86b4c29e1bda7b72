/*
 * Activity kinds on a global notification, explicitly numbered 0 to 3.
 */
namespace Eltaria.DataObject.Notifications.Global
{
    public enum GlobalNotificationActivityTypeSdo
    {
        Viewed = 0,
        Clicked = 1,
        Received = 2,
        ReadReceipt = 3
    }
}
