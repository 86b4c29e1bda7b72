/*
 * Filter entry for the permission user list, with no members declared.
 */
namespace Eltaria.DataObject.Permissions.Admin;

public class PermissionUserListFilterSdo
{
}
