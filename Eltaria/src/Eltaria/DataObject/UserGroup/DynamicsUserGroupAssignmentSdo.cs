using System;

namespace Eltaria.DataObject.UserGroup
{
    public class DynamicsUserGroupAssignmentSdo
    {
        public Guid UserId { get; set; }

        public Guid CopId { get; set; }

        public DateTime? JoinDate { get; set; }

        public DateTime? HiringDate { get; set; }

        /// <summary>
        /// HiringDate is used only for the HiringDate type. Any other type, including null, uses
        /// JoinDate.
        /// </summary>
        public DateTime? GetReferenceDate(DynamicUserGroupsTypeSdo? type)
        {
            return (type == DynamicUserGroupsTypeSdo.HiringDate) ? HiringDate : JoinDate;
        }
    }
}
