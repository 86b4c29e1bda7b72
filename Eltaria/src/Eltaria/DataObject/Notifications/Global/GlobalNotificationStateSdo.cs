/*
 * Global notification states; Deleted is 0, so an unset value reads as Deleted.
 */
namespace Eltaria.DataObject.Notifications.Global
{
    public enum GlobalNotificationStateSdo
    {
        Deleted = 0,
        Active = 1,
        Draft = 2,
        Planned = 3,
        Ended = 4,
        Demo = 5,
        Suspended = 6
    }
}
