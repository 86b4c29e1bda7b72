/*
 * Mail sending date whose constructor sets Type to LastSending for each new instance.
 */
namespace Eltaria.DataObject.Invitation.MailDates
{
    public class InvitationLastSendingDateSdo : InvitationMailSendingDateSdo
    {
        public InvitationLastSendingDateSdo()
        {
            Type = InvitationMailSendingDateTypeSdo.LastSending;
        }
    }
}
