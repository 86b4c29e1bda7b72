using System;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Notifications.Global
{
    public class GlobalNotificationUserSdo: UserListItemSdo
    {
        /// <summary>
        /// Adds read status to a user list item.
        /// </summary>
        public bool HasRead { get; set; }

        /// <summary>
        /// Notification read date by user(invitee)
        /// </summary>
        public DateTime? ReadDate { get; set; }
    }
}
