/*
 * Fields the members directory can sort by, starting from User 0.
 */
namespace Eltaria.DataObject.User.MembersDirectory
{
    public enum MembersSortValueFieldSdo
    {
        User,
        Registration,
        Disabled,
        LastActivity,
        ParticipationScore
    }
}
