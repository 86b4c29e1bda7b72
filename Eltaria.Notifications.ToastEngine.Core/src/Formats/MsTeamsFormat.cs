/*
 * Describes one notification for one user with title, content, image, a payload string and
 * optional Microsoft Teams app, tenant and user ids.
 */
using System;

namespace Eltaria.Notifications.ToastEngine.Core.Formats
{
    public class MsTeamsFormat
    {
        /// <summary>
        /// Backing field for NotificationProcessId; the property passes values through unchanged,
        /// so null means unset.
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
        public Guid UserId { get; set; }
        public string Title { get; set; }
        public string Content { get; set; }
        public string Image { get; set; }
        public string Payload { get; set; }
        public string NotificationType { get; set; }
        public bool AcknowledgeOnReceive { get; set; }
        public HubMessageType Type { get; set; }
        /// <summary>
        /// These three ids are nullable, so each may stay null on its own.
        /// </summary>
        public Guid? MsTeamsAppId { get; set; }
        public Guid? MsTeamsTenantId { get; set; }
        public Guid? MsTeamsUserId { get; set; }
    }
}
