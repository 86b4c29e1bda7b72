/*
 * Pairs the action run when a notification is clicked with string metadata for that action.
 */
using Eltaria.DataObject.Tracking;
using System.Collections.Generic;

namespace Eltaria.DataObject.Notifications
{
    public class NotificationClickAction
    {
        public NotificationClickActions ClickAction { get; set; }
        public IDictionary<string, string> Metadatas { get; set; }
    }
}
