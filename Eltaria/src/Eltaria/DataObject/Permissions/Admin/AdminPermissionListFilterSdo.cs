/*
 * Declares a filter type for admin permission listings that has no members.
 */
namespace Eltaria.DataObject.Permissions.Admin
{
    public class AdminPermissionListFilterSdo
    {
    }
}
