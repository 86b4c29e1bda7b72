/*
 * Mail sending date whose constructor sets Type to ReminderSending for every new instance.
 */
namespace Eltaria.DataObject.Invitation.MailDates
{
    public class InvitationReminderSendingDateSdo : InvitationMailSendingDateSdo
    {
        public InvitationReminderSendingDateSdo()
        {
            Type = InvitationMailSendingDateTypeSdo.ReminderSending;
        }
    }
}
