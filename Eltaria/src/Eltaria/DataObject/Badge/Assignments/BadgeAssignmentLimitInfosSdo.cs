/*
 * Reports how many badge assignments were made, the user group limits that apply, and the next
 * date an assignment is allowed.
 */
using System;
using Eltaria.DataObject.Badge.UserGroups;

namespace Eltaria.DataObject.Badge.Assignments
{
	public class BadgeAssignmentLimitInfosSdo
    {
        public int NbAssigned { get; set; }
		public BadgeUserGroupsMetasSdo BadgeUserGroupsMetas { get; set; }

        public DateTime NextAssignDate { get; set; }

        /// <summary>
        /// Example: 3 assigned against a limit of 3 reads as reached. BadgeUserGroupsMetas must be
        /// set before this is read.
        /// </summary>
        public bool IsLimitReached => NbAssigned >= BadgeUserGroupsMetas.AssignmentLimitCount;
    }
}
