/*
 * Member kinds in user synchronization: Member 0, Whitelisted 1, Trusted 2.
 */
namespace Eltaria.DataObject.User.Synchronization
{
    public enum UserSynchronizationMemberTypeSdo
    {
        Member,
        Whitelisted,
        Trusted
    }
}
