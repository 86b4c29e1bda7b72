/*
 * Maps the JSON "Type" string of an invitation reminder date to the first, second or third
 * reminder class.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Invitation.ReminderDates;

namespace Eltaria.DataObject.JsonConverters.Invitations
{
    public class InvitationReminderDateConverter : JsonCreationConverter<InvitationReminderDateSdo>
    {
        protected override InvitationReminderDateSdo Create(System.Type objectType, JObject jObject)
        {
            // Type is looked up by an exact, case-sensitive property name.
            var dateType = jObject.Value<string>("Type");
            // Only a successful parse reaches the switch. Missing text, unknown names and values
            // without a case all return null rather than throwing.
            if (System.Enum.TryParse(dateType, out InvitationReminderDateTypeSdo reminderType))
            {
                switch (reminderType)
                {
                    case InvitationReminderDateTypeSdo.First:
                        return new InvitationFirstReminderDateSdo();
                    case InvitationReminderDateTypeSdo.Second:
                        return new InvitationSecondReminderDateSdo();
                    case InvitationReminderDateTypeSdo.Third:
                        return new InvitationThirdReminderDateSdo();
                    default:
                        return null;
                }
            }

            return null;
        }
    }
}
