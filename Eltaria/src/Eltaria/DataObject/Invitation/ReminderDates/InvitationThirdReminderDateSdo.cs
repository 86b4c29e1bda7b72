/*
 * Reminder date whose constructor sets Type to Third for every new instance.
 */
namespace Eltaria.DataObject.Invitation.ReminderDates
{
    public class InvitationThirdReminderDateSdo : InvitationReminderDateSdo
    {
        public InvitationThirdReminderDateSdo()
        {
            Type = InvitationReminderDateTypeSdo.Third;
        }
    }
}
