/*
 * Channel a notification goes through: Classic (0) or Chat (1).
 */
namespace Eltaria.DataObject.Notifications
{
    public enum NotificationChannelTypeSdo
    {
        Classic,
        Chat
    }
}
