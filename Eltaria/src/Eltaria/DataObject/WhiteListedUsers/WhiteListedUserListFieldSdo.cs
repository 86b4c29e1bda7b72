/*
 * Five values, numbered by position: Status 0, UserName 1, LastUpdate 2, AdminName 3, IsAllowed 4.
 */
namespace Eltaria.DataObject.WhiteListedUsers
{
    public enum WhiteListedUserListFieldSdo
    {
        Status, UserName, LastUpdate, AdminName, IsAllowed
    }
}
