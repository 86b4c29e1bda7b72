/*
 * Nine statuses; the upper-case ones are 0 to 4 and the mixed-case ones 5 to 8.
 */
namespace Eltaria.DataObject.Invitation
{
    public enum InvitationStatusSdo
    {
        PENDING,
        WAITING_USER_VERIFICATION,
        ACCEPTED,
        EXPIRED,
        CANCELED,
        Sent,
        InvitationDeclined,
        Invited,
        TargetedUserAlreadyMember
    }
}
