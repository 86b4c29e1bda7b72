/*
 * Paging request made of filter and sort lists, a page size and a page number.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.PublicUserCard
{
    public class PublicUserListPagingRequestSdo
    {
        public List<PublicUserListFilterSdo> FilteringList { get; set; }
        /// <summary>
        /// The defaults of 5 items and page 1 stay in effect whenever a caller or deserializer
        /// leaves these properties unset; the filter and sort lists start out null.
        /// </summary>
        public int Count { get; set; } = 5;
        public List<PublicUserListSortingSdo> SortingList { get; set; }
        public int Page { get; set; } = 1;
    }
}
