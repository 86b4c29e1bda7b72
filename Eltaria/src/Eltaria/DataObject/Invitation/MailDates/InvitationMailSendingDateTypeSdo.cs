/*
 * Five sending kinds; None is 0 and IntermediateSending is 4.
 */
namespace Eltaria.DataObject.Invitation.MailDates
{
    public enum InvitationMailSendingDateTypeSdo
    {
        None,
        FirstSending,
        LastSending,
        ReminderSending,
        IntermediateSending
    }
}
