/*
 * Sorting entry for the admin permission list; it declares no members.
 */
namespace Eltaria.DataObject.Permissions.Admin;

public class AdminPermissionListSortingSdo
{
}
