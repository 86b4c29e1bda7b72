/*
 * Holds an admin permission listing query and turns it into the paging SDO used downstream. GetSdo
 * does not call Valid, so the 200-item cap applies only if Valid runs first.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Permissions.Admin;

namespace Eltaria.DataObject.WebAPI.ApiRequests.AdminPermission
{
	public class AdminPermissionListRequestPcl
	{
		public List<AdminPermissionListFilterSdo> FilteringList { get; set; }
		public List<AdminPermissionListSortingSdo> SortingList { get; set; }
		public int Page { get; set; } = 1;
		public int Count { get; set; } = 200;

		/// <summary>
		/// Caps Count at 200 but never raises it: 500 becomes 200, while 0 or a negative count
		/// passes through, and Page is not checked.
		/// </summary>
		public void Valid()
		{
			Count = Math.Min(Count, 200); // max. count
		}

		/// <summary>
		/// Replaces null filter or sort lists with empty lists, so the SDO never carries a null
		/// list.
		/// </summary>
		public AdminPermissionListPagingRequestSdo GetSdo()
		{
			return new AdminPermissionListPagingRequestSdo()
			{
				Count = Count,
				Page = Page,
				FilteringList = FilteringList ?? new List<AdminPermissionListFilterSdo>(),
				SortingList = SortingList ?? new List<AdminPermissionListSortingSdo>(),
			};
		}
	}
}
