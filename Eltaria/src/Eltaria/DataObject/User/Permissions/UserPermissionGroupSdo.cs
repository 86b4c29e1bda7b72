/*
 * Names one group that grants a permission, with an optional group id.
 */
using System;

namespace Eltaria.DataObject.User.Permissions
{
    public class UserPermissionGroupSdo
    {
        public string GroupName { get; set; }
        public Guid? GroupId { get; set; }
    }
}
