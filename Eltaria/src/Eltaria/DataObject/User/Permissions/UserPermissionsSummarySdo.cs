/*
 * Holds a user's permission entries in three lists: those granted through groups, those granted
 * directly, and all of them together.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.User.Permissions
{
    public class UserPermissionsSummarySdo
    {
        public List<UserPermissionSdo> GroupPermissions { get; set; }
        public List<UserPermissionSdo> DirectPermissions { get; set; }
        public List<UserPermissionSdo> AllPermissions { get; set; }
    }
}
