/*
 * Actions a permission scope can grant on an entity, numbered 0 to 10.
 */
namespace Eltaria.DataObject.PermissionScope
{
    public enum EntityActionSdo
    {
        Create,
        Read,
        List,
        Update,
        Delete,
        ViewStats,
        Import,
        Export,
        Give,
        Deactivate,
        GrantAdmin
    }
}
