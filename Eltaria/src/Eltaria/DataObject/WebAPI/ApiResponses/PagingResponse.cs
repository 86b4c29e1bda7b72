using System;
using System.Collections.Generic;
using Eltaria.DataObject.WebAPI.ApiRequests.BaseApiRequest;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.WebAPI.ApiResponses
{
	public static class PagingRequestExtensions
	{
		/// <summary>
		/// count is the number of items returned and total the overall total. PagingItemSdo takes
		/// total before count.
		/// </summary>
		public static PagingItemSdo ToPagingItem(this PagingRequest req, int count, int total)
		{
			return new PagingItemSdo(req.Page, req.Count, total, count);
		}
	}
    /// <summary>
    /// Create a paging response. If the end users request the same number or less of items, ends the paging process.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class PagingResponse<T> : ControllerResponsePcl
        where T : new()
    {
		protected PagingResponse(List<T> paginatedList, PagingItemSdo pagingInfos) : base(true)
		{
			PaginatedList = paginatedList;
			PagingInfos = pagingInfos;
		}

        // Create an ordinary search paging response from a request
		public PagingResponse(List<T> paginatedList, PagingRequest pagingRequest, int total) : this(paginatedList, pagingRequest.ToPagingItem(paginatedList.Count, total))
		{
		}

		/// <summary>
		/// Get-only, so both values are fixed once the constructor sets them.
		/// </summary>
		public List<T> PaginatedList { get; }
        public PagingItemSdo PagingInfos { get; }
    }
}
