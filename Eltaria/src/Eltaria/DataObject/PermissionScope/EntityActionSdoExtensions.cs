/*
 * Gives each entity action its translation key, admin display rank and classification as main or
 * admin-only.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.PermissionScope;

public static class EntityActionSdoExtensions
{
    public static bool IsTradSpecificForeachType(this EntityActionSdo a)
    {
        return new List<EntityActionSdo> { EntityActionSdo.Export, EntityActionSdo.Import, EntityActionSdo.Give }.Contains(a);
    }

    /// <summary>
    /// Export, Import and Give get the entity type appended, so Export on Users yields
    /// ADMIN_ENTITY_ACTION_EXPORT_USERS; other actions ignore the type, as in
    /// ADMIN_ENTITY_ACTION_READ.
    /// </summary>
    public static string LabelTradKey(this EntityActionSdo a, EntityTypeSdo t)
    {
        var specificPrefix = "";
        if (IsTradSpecificForeachType(a))
            specificPrefix = "_" + t.ToString().ToUpperInvariant();

        return "ADMIN_ENTITY_ACTION_" + a.ToString().ToUpperInvariant() + specificPrefix;
    }

    /// <summary>
    /// Rank is the position in this list, from 0 for List to 9 for Deactivate; actions outside it
    /// get 100000 so they sort after all listed ones.
    /// </summary>
    public static int AdminDisplayOrder(this EntityActionSdo a)
    {
        var order = new List<EntityActionSdo> { EntityActionSdo.List, EntityActionSdo.Read, EntityActionSdo.Create, EntityActionSdo.Update, EntityActionSdo.Delete, EntityActionSdo.ViewStats, EntityActionSdo.Export, EntityActionSdo.Import, EntityActionSdo.Give, EntityActionSdo.Deactivate };
        if (!order.Contains(a))
            return 100000;

        return order.IndexOf(a);
    }

    public static bool IsMain(this EntityActionSdo a)
    {
        return new List<EntityActionSdo> { EntityActionSdo.List, EntityActionSdo.Read, EntityActionSdo.Create, EntityActionSdo.Update, EntityActionSdo.Delete }.Contains(a);
    }

    public static bool IsAdminAction(this EntityActionSdo a)
    {
        return a == EntityActionSdo.GrantAdmin;
    }

    /// <summary>
    /// Every action except GrantAdmin can be linked to a role.
    /// </summary>
    public static bool CanBeLinkToRole(this EntityActionSdo a)
    {
        return !a.IsAdminAction();
    }
}
