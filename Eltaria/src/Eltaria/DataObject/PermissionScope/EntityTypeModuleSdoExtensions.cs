/*
 * Derives a module's translation key from its upper-cased name and ranks modules by their numeric
 * enum value.
 */
namespace Eltaria.DataObject.PermissionScope;

public static class EntityTypeModuleSdoExtensions
{
    public static string LabelTradKey(this EntityTypeModuleSdo e)
    {
        return "ADMIN_ENTITY_TYPE_MODULE_" + e.ToString().ToUpperInvariant();
    }

    public static int AdminDisplayOrder(this EntityTypeModuleSdo e)
    {
        return (int)e;
    }
}
