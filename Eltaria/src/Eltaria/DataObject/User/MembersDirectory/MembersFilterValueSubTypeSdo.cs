/*
 * Filter values in two runs: group values AllUsers to NoGroupUsers (0 to 5), then status values
 * AllStatus to NewsletterUsers (6 to 10).
 */
namespace Eltaria.DataObject.User.MembersDirectory
{
    public enum MembersFilterValueSubTypeSdo
    {
        AllUsers,
        Administrators,
        SimpleUsers,
        InternalUsers,
        ExternalUsers,
        NoGroupUsers,

        AllStatus,
        ActivatedUsers,
        DeactivatedUsers,
        PreregisteredUsers,
        NewsletterUsers
    }
}
