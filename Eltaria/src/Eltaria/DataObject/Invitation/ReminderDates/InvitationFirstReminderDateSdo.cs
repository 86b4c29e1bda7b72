/*
 * Reminder date whose constructor sets Type to First for every new instance.
 */
namespace Eltaria.DataObject.Invitation.ReminderDates
{
    public class InvitationFirstReminderDateSdo : InvitationReminderDateSdo
    {
        public InvitationFirstReminderDateSdo()
        {
            Type = InvitationReminderDateTypeSdo.First;
        }
    }
}
