/*
 * Mail sending date whose constructor sets Type to FirstSending for every new instance.
 */
namespace Eltaria.DataObject.Invitation.MailDates
{
    public class InvitationFirstSendingDateSdo : InvitationMailSendingDateSdo
    {
        public InvitationFirstSendingDateSdo()
        {
            Type = InvitationMailSendingDateTypeSdo.FirstSending;
        }
    }
}
