/*
 * Payload for one notification: title, content and user culture, with user, recipient and CopId
 * identifiers and a send date.
 */
using System;

namespace Eltaria.DataObject.Communication
{
    public class SendingNotificationInfosSdo
    {
        public string Title { get; set; }
        public string Content { get; set; }
        public string UserCulture { get; set; }
        public Guid UserId { get; set; }
        public Guid CopId { get; set; }
        public Guid RecipientId { get; set; }
        public DateTime SendDate { get; set; }
    }
}
