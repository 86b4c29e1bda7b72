/*
 * Carries one notification for a user and room: title, content, image, a payload string,
 * notification type and toast type as plain strings, and an AcknowledgeOnReceive flag.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class NotificationPayloadSdo
    {
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public Guid UserId { get; set; }
        public Guid RoomId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string Image { get; set; }
        public string Payload { get; set; }
        public string NotificationType { get; set; }
        public bool AcknowledgeOnReceive { get; set; }
        public string ToastType { get; set; }
    }
}
