/*
 * Carries an admin listing query for custom actions, with paging, sorting and filtering. The
 * DataAnnotations ranges reject a page outside 0 to 1000 or a count outside 0 to 100 when
 * validation runs, but do not clamp them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using static Eltaria.DataObject.ActionType.ActionCustomListFilterSdo;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ActionCustom
{
	public class ActionCustomAdminListRequest
	{
		[Range(0, 1000)]
		public int Page { get; set; }
		[Range(0, 100)]
		public int Count { get; set; }
		/// <summary>
		/// Starts empty rather than null, so a request that omits sorting or filtering still gives
		/// consumers a list they can enumerate.
		/// </summary>
		public List<Eltaria.DataObject.ActionType.ActionCustomListSortingSdo> SortingList { get; set; } = new List<Eltaria.DataObject.ActionType.ActionCustomListSortingSdo>();
		public Guid? AudienceId { get; set; }
		public List<Eltaria.DataObject.ActionType.ActionCustomListFilterSdo> FilteringList { get; set; } = new List<Eltaria.DataObject.ActionType.ActionCustomListFilterSdo>();
	}
}
