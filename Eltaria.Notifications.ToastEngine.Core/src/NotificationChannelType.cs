/*
 * Two channel kinds with implicit values: Classic is zero, Chat one.
 */
namespace Eltaria.Notifications.ToastEngine.Core
{
    public enum NotificationChannelType
    {
        Classic,
        Chat
    }
}
