/*
 * Mail sending date whose constructor sets Type to IntermediateSending for every new instance.
 */
namespace Eltaria.DataObject.Invitation.MailDates
{
    public class InvitationIntermediateSendingDateSdo : InvitationMailSendingDateSdo
    {
        public InvitationIntermediateSendingDateSdo()
        {
            Type = InvitationMailSendingDateTypeSdo.IntermediateSending;
        }
    }
}
