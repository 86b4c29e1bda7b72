/*
 * Columns of the global notification list, numbered 0 to 5.
 */
namespace Eltaria.DataObject.Notifications.Global
{
    public enum GlobalNotificationListFieldSdo
    {
        State,
        Title,
        Audience,
        Start,
        End,
        Editor
    }
}
