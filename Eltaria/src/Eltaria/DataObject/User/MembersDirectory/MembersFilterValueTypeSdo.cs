/*
 * Filter families for the members directory: Group 0 and Status 1.
 */
namespace Eltaria.DataObject.User.MembersDirectory
{
    public enum MembersFilterValueTypeSdo
    {
        Group,
        Status
    }
}
