/*
 * Describes one notification for one user; it has the same fields as MsTeamsFormat minus the
 * process and Teams ids.
 */
using System;

namespace Eltaria.Notifications.ToastEngine.Core.Formats
{
    public class WebFormat
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public Guid UserId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string Image { get; set; }
        public string Payload { get; set; }
        public string NotificationType { get; set; }
        public bool AcknowledgeOnReceive { get; set; }
        /// <summary>
        /// Type defaults to HubMessageType.Classic, the enum's zero value, when never assigned.
        /// </summary>
        public HubMessageType Type { get; set; }
    }
}
