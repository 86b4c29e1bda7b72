/*
 * Pairs a permission with its user count, which starts at -1.
 */
namespace Eltaria.DataObject.Permissions.Admin;

public class PermissionUsageSdo
{
    public int NbUsers { get; set; } = -1;
    public PermissionsSdo Permission { get; set; }
}
