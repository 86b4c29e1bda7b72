/*
 * Describes a bulk entry by blob name, company, notification type and hub message type.
 */
using System;

namespace Eltaria.Notifications.ToastEngine.Core.Formats
{
    public class MsTeamsBulkFormat
    {
        /// <summary>
        /// Backing field for NotificationProcessId; it is null until set, and the property adds no
        /// checks.
        /// </summary>
        private Guid? _notificationProcessId;

        public Guid? NotificationProcessId
        {
            get
            {
                return _notificationProcessId;
            }
            set
            {
                _notificationProcessId = value;
            }
        }
        public Guid Id { get; set; }
        public Guid CompanyId { get; set; }
        public string BlobName { get; set; }
        public string NotificationType { get; set; }
        public HubMessageType Type { get; set; }
    }
}
