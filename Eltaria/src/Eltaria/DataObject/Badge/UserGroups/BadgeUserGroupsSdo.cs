/*
 * Ties a user group id to its assignment limit settings.
 */
using System;

namespace Eltaria.DataObject.Badge.UserGroups
{
    public class BadgeUserGroupsSdo
    {
        public Guid GroupId { get; set; }
        public BadgeUserGroupsMetasSdo Metas { get; set; }
    }
}
