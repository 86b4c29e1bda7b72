/*
 * Lists hub message kinds; members take implicit values zero through six.
 */
namespace Eltaria.Notifications.ToastEngine.Core
{
    public enum HubMessageType
    {
        Classic,
        Delete,
        ResetBadge,
        BadgeOnly,
        Conversation,
        Mandatory,
        Local
    }
}
