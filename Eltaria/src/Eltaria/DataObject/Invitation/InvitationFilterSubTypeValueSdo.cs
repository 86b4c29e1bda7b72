/*
 * Ten sub-values valued 0 to 9; All is 0 and the default.
 */
namespace Eltaria.DataObject.Invitation;
public enum InvitationFilterSubTypeValueSdo
{
    All,
    Pending,
    WaitingUserVerification,
    Accepted,
    Expired,
    Canceled,
    Default,
    ExternalMember,
    User,
    Admin
}
