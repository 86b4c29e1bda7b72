/*
 * Carries a paged, filtered and sorted managed room listing query, optionally scoped to an
 * audience.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Chat.Managed
{
	public class ManagedRoomsListRequest
	{
		/// <summary>
		/// Page and Count each must be 1 to 100 when validated, defaulting to 1 and 20.
		/// </summary>
		[Range(1, 100)]
		public int Page { get; set; } = 1;

		[Range(1, 100)]
		public int Count { get; set; } = 20;

		public List<ManagedRoomsListFilterSdo> FilteringList { get; set; } = new();
		public List<ManagedRoomsListSortingSdo> SortingList { get; set; } = new();

		public Guid? AudienceId { get; set; }
	}
}
