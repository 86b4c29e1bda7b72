/*
 * Carries a paged, filtered and sorted admin channel listing query. Page defaults to 1 and Count
 * to 5, and Valid caps the count unless the request is for editing the default channel.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Channel
{
	public class AdminChannelListRequestPcl
	{
		public int Page { get; set; } = 1;
		public int Count { get; set; } = 5;
		public List<AdminChannelListFilterSdo> FilteringList { get; set; } = new();
		public List<AdminChannelListSortingSdo> SortingList { get; set; } = new();
		public bool IsDefaultChannelEdit { get; set; }

		public void Valid()
		{
			// A default channel edit leaves Count uncapped; otherwise 20000 becomes 10000.
			if (IsDefaultChannelEdit) return;
			Count = Math.Min(Count, 10000); // max. count
		}
	}
}
