/*
 * Date a dynamic user group is based on: hiring date or join date.
 */
namespace Eltaria.DataObject.UserGroup
{
    public enum DynamicUserGroupsTypeSdo
    {
        HiringDate = 0,
        JoinDate = 1
    }
}
