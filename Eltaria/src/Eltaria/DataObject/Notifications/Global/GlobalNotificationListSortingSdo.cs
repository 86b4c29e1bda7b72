/*
 * Names a field to sort on, its direction, and its precedence among several sortings.
 */
namespace Eltaria.DataObject.Notifications.Global;

public class GlobalNotificationListSortingSdo
{
    public GlobalNotificationListFieldSdo Field { get; set; }

    public bool IsDescending { get; set; }

    public int Priority { get; set; }
}
