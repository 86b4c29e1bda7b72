/*
 * SCIM user creation modes; None is 0, InviteOnly 3.
 */
namespace Eltaria.DataObject.Scim
{
    public enum ScimUsersCreationModeSdo
    {
        None,
        PreRegister,
        PreRegisterAndInvite,
        InviteOnly
    }
}
