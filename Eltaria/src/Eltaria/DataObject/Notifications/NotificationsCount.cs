/*
 * Holds a notification count together with a separate count of mandatory ones.
 */
namespace Eltaria.DataObject.Notifications;

public class NotificationsCount
{
    public int Counter { get; set; }
    public int MandatoryCounter { get; set; }
}
