/*
 * Kinds of user synchronization: activation, group, whitelisted or trusted users.
 */
namespace Eltaria.DataObject.User.Synchronization
{
    public enum UserSynchronizationTypeSdo
    {
        UserActivationSync = 0,
        GroupSync = 1,
        WhitelistedUserSync = 2,
        TrustedUserSync = 3
    }
}
