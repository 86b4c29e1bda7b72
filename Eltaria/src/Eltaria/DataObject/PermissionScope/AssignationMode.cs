/*
 * How assignment happens: Manual (0) or through a Group (1).
 */
namespace Eltaria.DataObject.PermissionScope
{
    public enum AssignationMode
    {
        Manual, 
        Group
    }
}
