/*
 * Two invitation types; DEFAULT is 0 and EXTERNAL_MEMBER is 1.
 */
namespace Eltaria.DataObject.Invitation
{
    public enum InvitationTypeSdo
    {
        DEFAULT,
        EXTERNAL_MEMBER
    }
}
