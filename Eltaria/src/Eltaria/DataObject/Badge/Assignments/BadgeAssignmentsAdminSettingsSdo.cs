/*
 * Bundles the company's user groups offered in a selector with the badge's user group settings for
 * the admin screen.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Badge.UserGroups;
using Eltaria.DataObject.UserGroup;

namespace Eltaria.DataObject.Badge.Assignments
{
    public class BadgeAssignmentsAdminSettingsSdo
	{
		public IEnumerable<UserGroupForSelectorSdo> CompanyUserGroups { get; set; }

		public List<BadgeUserGroupsSdo> BadgeUserGroups { get; set; }
    }
}
