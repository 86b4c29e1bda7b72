/*
 * Carries a paged Bonusly points log query. Count defaults to 50 and must be 1 to 50 when
 * validated, Page has no range, and the search string and lists default to empty rather than null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.Bonusly;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Bonusly
{
	public class BonuslyLogPointsRequestPcl
	{
		public Guid? AudienceId { get; set; }
		[Range(1, 50)]
		public int Count { get; set; } = 50;
		public int Page { get; set; } = 1;
		public string Searchstr { get; set; } = "";
		public List<BonuslyLogPointsFilterSdo> FilteringList { get; set; } = new();
		public List<BonuslyLogPointsSortingSdo> SortingList { get; set; } = new();
	}
}
