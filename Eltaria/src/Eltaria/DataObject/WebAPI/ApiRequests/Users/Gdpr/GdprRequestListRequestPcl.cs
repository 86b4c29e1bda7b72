/*
 * Takes the paging, filter and sort input for the GDPR request list and turns it into
 * GdprRequestListPagingRequestSdo.
 */
using Eltaria.DataObject.User.Gdpr;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Users.Gdpr
{
    /// <summary>
    /// Request for a Eltaria Gpdr list
    /// </summary>
    public class GdprRequestListRequestPcl
    {
        /// <summary>
        /// Without client values, the request asks for page 1 with 5 items.
        /// </summary>
        public int Count { get; set; } = 5;
        public int Page { get; set; } = 1;
        public List<GdprRequestListFilterSdo> FilteringList { get; set; }
        public List<GdprRequestListSortingSdo> SortingList { get; set; }

        /// <summary>
        /// Caps Count at 50, so 120 becomes 50 and 10 stays 10. Page is left as sent, so call this
        /// before GetSdo for the cap to apply.
        /// </summary>
        public void Valid()
        {
            Count = System.Math.Min(Count, 50);
        }

        public GdprRequestListPagingRequestSdo GetSdo()
        {
            // A null filter or sort list becomes an empty list in the result.
            return new GdprRequestListPagingRequestSdo
            {
                Count = Count,
                FilteringList = FilteringList ?? new List<GdprRequestListFilterSdo>(),
                Page = Page,
                SortingList = SortingList ?? new List<GdprRequestListSortingSdo>()
            };
        }
    }
}
