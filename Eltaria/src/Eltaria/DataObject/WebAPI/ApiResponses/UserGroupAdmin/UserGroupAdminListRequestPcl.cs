using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.UserGroup;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserGroupAdmin
{
	/// <summary>
	/// Paging, filter and sort request for the user group admin list.
	/// </summary>
	public class UserGroupAdminListRequestPcl
	{
		public int Count
		{
			get;
			set;
		}
		public int Page
		{
			get;
			set;
		}
		public List<UserGroupListFilterSdo> FilteringList
		{
			get;
			set;
		}
		public List<UserGroupListSortingSdo> SortingList
		{
			get;
			set;
		}

		/// <summary>
		/// Avoid count number greater than X value for example (if we decide to fix 50 as max for this usgroup)
		/// </summary>
		public void Valid()
		{
			// Only the upper bound is enforced; a zero or negative Count passes through unchanged.
			this.Count = Math.Min(this.Count, 50);
		}

		/// <summary>
		/// Null lists become empty lists, so consumers need no null check.
		/// </summary>
		public UserGroupUserListPagingRequestSdo GetSdo()
		{
			return new UserGroupUserListPagingRequestSdo
			{
				Count = Count,
				FilteringList = FilteringList ?? new List<UserGroupListFilterSdo>(),
				Page = Page,
				SortingList = SortingList ?? new List<UserGroupListSortingSdo>()
			};
		}

	}
}
