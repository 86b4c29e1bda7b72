/*
 * Paging request for one newsletter's email list, with optional filters and sort orders.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Newsletter.EmailList
{
    public class NewsletterEmailListPagingRequestSdo
    {
        public Guid NewsletterId { get; set; }
        /// <summary>
        /// Defaults give page 1 with 5 items; Page is 1-based.
        /// </summary>
        public int Count { get; set; } = 5;
        public int Page { get; set; } = 1;
        public List<NewsletterEmailListFilterSdo> FilteringList { get; set; }
        public List<NewsletterEmailListSortingSdo> SortingList { get; set; }
    }
}
