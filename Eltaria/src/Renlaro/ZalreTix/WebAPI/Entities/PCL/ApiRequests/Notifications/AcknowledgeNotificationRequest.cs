/*
 * Identifies a notification by NotificationId together with a CompanyId Guid.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Notifications
{
    using System;

    public class AcknowledgeNotificationRequest
    {
        public Guid NotificationId { get; set; }

        public Guid CompanyId { get; set; }
    }
}
