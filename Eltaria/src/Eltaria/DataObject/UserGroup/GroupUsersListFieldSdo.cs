/*
 * Columns of a group's user list, Fullname 0, then 1 to 5 implicitly.
 */
namespace Eltaria.DataObject.UserGroup
{
    public enum GroupUsersListFieldSdo
    {
        Fullname = 0,
        Firstname,
        Lastname,
        CopJoinDate,
        GroupJoinDate,
        GroupLeaveDate
    }
}
