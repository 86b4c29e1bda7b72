/*
 * Converts an entity update type to the admin log method that shares its name.
 */
using Eltaria.DataObject.AdminActionsLog;
using Eltaria.DataObject.Extensions;

namespace Eltaria.DataObject.Common
{
    public static class EntityUpdateTypeSdoExtensions
    {
        public static AdminActionLogMethodSdo ToAdminActionLogMethodSdo(this EntityUpdateTypeSdo entityUpdateType)
        {
            // Matching is done on the enum name text, with Edit passed to ToEnumSafe as the
            // fallback value.
            return entityUpdateType.ToString().ToEnumSafe(AdminActionLogMethodSdo.Edit);
        }
    }
}
