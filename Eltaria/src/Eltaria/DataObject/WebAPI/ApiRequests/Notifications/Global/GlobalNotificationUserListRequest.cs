/*
 * Paged query of notification users with a read-state filter and field filters.
 */
using System;
using System.Collections.Generic;
namespace Eltaria.DataObject.WebAPI.ApiRequests.Notifications.Global
{
    public class GlobalNotificationUserListRequest
    {
        public int Count { get; set; } = 5;
        public int Page { get; set; } = 1;
        public GlobalNotificationHasReadFilterType HasRead { get; set; }
        public List<GlobalNotificationUserListFilterSdo> FilteringList { get; set; }
        public void Valid()
        {
            // Caps Count at 50, so 80 becomes 50; lower or negative values pass unchanged.
            Count = Math.Min(Count, 50);
        }
    }
}
