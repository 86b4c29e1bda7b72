/*
 * Asks for one page of audiences, with filters, sort orders, a culture and the rule they belong
 * to.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Audience
{
	public class AudienceListPagingRequestSdo
	{
        public List<AudienceListFilterSdo> FilteringList { get; set; }
        public List<AudienceListSortingSdo> SortingList { get; set; }

		/// <summary>
		/// With no values set, the request asks for page 1 with 5 items in the "en" culture.
		/// </summary>
		public int Count { get; set; } = 5;
		public int Page { get; set; } = 1;
        public string Culture { get; set; } = "en";
        public Guid RuleId { get; set; }
    }
}
