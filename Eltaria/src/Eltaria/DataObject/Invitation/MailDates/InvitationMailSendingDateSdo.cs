using System;
using Eltaria.DataObject.JsonConverters.Invitations;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Invitation.MailDates
{
    /// <summary>
    /// A sending of the invitation mail; Type tells which, and the converter picks the subclass from
    /// it.
    /// </summary>
    [JsonConverter(typeof(InvitationMailSendingDateConverter))]
    public abstract class InvitationMailSendingDateSdo
    {
        public InvitationMailSendingDateTypeSdo Type { get; set; }
        public DateTime SendingDate { get; set; }
    }
}
