/*
 * One filter entry: the field to filter on and its value as JSON text.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Notifications.Global
{
    public class GlobalNotificationUserListFilterSdo
    {
        public GlobalNotificationUserListFieldSdo Field { get; set; }
        public String JsonValue { get; set; }
    }
}
