/*
 * Carries an external search query with an optional endpoint filter, paging and sorting.
 */
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.ExternalSearch
{
	public class ExternalSearchFilterRequest
	{
		public Guid? FilteredSearchEndpoint { get; set; }
		public string? Terms { get; set; }
		public int Page { get; set; }
		public int NbPerPage { get; set; }
		public string? Sorting { get; set; }
	}
}
