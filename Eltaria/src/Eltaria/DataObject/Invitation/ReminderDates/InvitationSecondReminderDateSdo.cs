/*
 * Reminder date whose constructor sets Type to Second for every new instance.
 */
namespace Eltaria.DataObject.Invitation.ReminderDates
{
    public class InvitationSecondReminderDateSdo : InvitationReminderDateSdo
    {
        public InvitationSecondReminderDateSdo()
        {
            Type = InvitationReminderDateTypeSdo.Second;
        }
    }
}
