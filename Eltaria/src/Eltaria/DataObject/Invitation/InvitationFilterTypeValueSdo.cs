/*
 * Three filter types; State is 0 and the default.
 */
namespace Eltaria.DataObject.Invitation;
public enum InvitationFilterTypeValueSdo
{
    State,
    UserType,
    Origin
}
