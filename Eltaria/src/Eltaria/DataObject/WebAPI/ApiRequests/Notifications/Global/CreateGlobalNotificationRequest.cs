/*
 * Input for a global notification: text, title, an audience checked by ValidateModel, a mandatory
 * flag, an SMS flag and a date window.
 */
using Eltaria.DataObject.Permissions;
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Notifications.Global
{
    public class CreateGlobalNotificationRequest
    {
        public string NotificationText { get; set; }
        public string NotificationTitle { get; set; }
		[ValidateModel(ValidateModelPropertyType.Audience)]
		public Guid? AudienceId { get; set; }
		public bool IsMandatory { get; set; }
        /// <summary>
        /// Both dates are taken when the object is built, so an omitted window runs 30 days from
        /// creation in UTC.
        /// </summary>
        public DateTime StartDate { get; set; } = DateTime.UtcNow;
        public DateTime EndDate { get; set; } = DateTime.UtcNow.AddDays(30);
        public bool SendSMS { get; set; }

    }
}
