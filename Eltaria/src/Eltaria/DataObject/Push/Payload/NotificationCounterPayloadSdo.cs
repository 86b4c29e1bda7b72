/*
 * Pushes an integer counter value for one user and company, tagged with a payload type, a
 * notification channel type, a room id and a notification date.
 */
using Eltaria.DataObject.Notifications;
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class NotificationCounterPayloadSdo
    {
        public Guid CompanyId { get; set; }
        public Guid UserId { get; set; }
        public PayloadType PayloadType { get; set; }
        public int Value { get; set; }
        public DateTime NotificationDate { get; set; }
        public NotificationChannelTypeSdo NotificationChannelType { get; set; }
        public Guid RoomId { get; set; }
    }
}
