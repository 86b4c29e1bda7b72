/*
 * Base paging input with a 1-based page number (default 1) and a page size of 1 to 500 (default
 * 50).
 */
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.BaseApiRequest
{
	public class PagingRequest
	{
		public PagingRequest()
		{
		}

		public PagingRequest(int page, int count)
		{
			Page = page;
			Count = count;
		}

		[Range(1, int.MaxValue)]
		public int Page { get; set; } = 1;
		[Range(1, 500)]
		public int Count { get; set; } = 50;

		/// <summary>
		/// Converts the 1-based page to a 0-based index, so Page 3 gives 2.
		/// </summary>
		public int AdjustedPageIndex => (Page - 1);
	}
}
