/*
 * Pairs a filtered field with its value serialized as a JSON string.
 */
namespace Eltaria.DataObject.Notifications.Global;

public class GlobalNotificationListFilterSdo
{
    public GlobalNotificationListFieldSdo Field { get; set; }

    public string JsonValue { get; set; }
}
