/*
 * Holds one user's membership facts for a group and picks which date governs that membership.
 */
using System;

namespace Eltaria.DataObject.UserGroup
{
    public class DynamicUserUserGroupsSdo
    {
        public Guid UserId { get; set; }

        public DateTime? JoinDate { get; set; }
        public DateTime? HiringDate { get; set; }
        public bool Removed { get; set; }
        public bool Disabled { get; set; }
        public bool IsContentBot { get; set; }
        public bool IsBsAdmin { get; set; }
        public Guid CopId { get; set; }
        public Guid GroupId { get; set; }
        public DynamicUserGroupsTypeSdo? Type { get; set; }

        public DateTime? GetReferenceDate()
        {
            // A null Type never equals HiringDate, so it falls back to JoinDate. The chosen date
            // can itself be null.
            return (Type == DynamicUserGroupsTypeSdo.HiringDate) ? HiringDate : JoinDate;
        }
    }
}
