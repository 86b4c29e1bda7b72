/*
 * Paging request for GDPR requests: size defaults to 5, page to 1, with optional filter and sort
 * lists.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.User.Gdpr
{
    public class GdprRequestListPagingRequestSdo
    {
        public int Count { get; set; } = 5;
        public int Page { get; set; } = 1;
        public List<GdprRequestListFilterSdo> FilteringList { get; set; }
        public List<GdprRequestListSortingSdo> SortingList { get; set; }
    }
}
