/*
 * Chooses the invitation mail sending-date class (first, intermediate, last or reminder sending)
 * from the JSON "Type" string.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Invitation.MailDates;

namespace Eltaria.DataObject.JsonConverters.Invitations
{
    public class InvitationMailSendingDateConverter :
        JsonCreationConverter<InvitationMailSendingDateSdo>
    {
        protected override InvitationMailSendingDateSdo Create(System.Type objectType,
            JObject jObject)
        {
            var dateType = jObject.Value<string>("Type");
            // Here the parse result is checked, so a missing or unrecognised Type skips the switch
            // entirely and falls through to null.
            if (System.Enum.TryParse(dateType,
                out InvitationMailSendingDateTypeSdo mailType))
            {
                switch (mailType)
                {
                    case InvitationMailSendingDateTypeSdo.FirstSending:
                        return new InvitationFirstSendingDateSdo();
                    case InvitationMailSendingDateTypeSdo.IntermediateSending:
                        return new InvitationIntermediateSendingDateSdo();
                    case InvitationMailSendingDateTypeSdo.LastSending:
                        return new InvitationLastSendingDateSdo();
                    case InvitationMailSendingDateTypeSdo.ReminderSending:
                        return new InvitationReminderSendingDateSdo();
                    // A parsed value without a case, such as numeric text naming no member, also
                    // gives null. Callers therefore get null for every unsupported date type.
                    default:
                        return null;
                }
            }

            return null;
        }
    }
}
