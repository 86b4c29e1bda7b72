/*
 * Whether a permission is shown in the user or admin group.
 */
namespace Eltaria.DataObject.Permissions
{
    public enum PermissionDisplayCategorySdo
    {
        User,
        Admin
    }
}
