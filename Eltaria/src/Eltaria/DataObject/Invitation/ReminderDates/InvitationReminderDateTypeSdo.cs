/*
 * None is 0, so First, Second and Third are 1 to 3.
 */
namespace Eltaria.DataObject.Invitation.ReminderDates
{
    public enum InvitationReminderDateTypeSdo
    {
        None,
        First,
        Second,
        Third
    }
}
