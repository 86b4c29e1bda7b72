using System;
using Eltaria.DataObject.JsonConverters.Invitations;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Invitation.ReminderDates
{
    /// <summary>
    /// A reminder of the invitation; Type tells which, and the converter picks the subclass from it.
    /// </summary>
    [JsonConverter(typeof(InvitationReminderDateConverter))]
    public abstract class InvitationReminderDateSdo
    {
        public InvitationReminderDateTypeSdo Type { get; set; }
        public DateTime Date { get; set; }
    }
}
