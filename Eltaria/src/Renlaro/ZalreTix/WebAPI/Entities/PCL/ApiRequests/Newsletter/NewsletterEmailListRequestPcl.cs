/*
 * Gathers paging, filter and sort input for one newsletter's email list and maps it to a
 * NewsletterEmailListPagingRequestSdo. Call Valid first so that GetSdo receives the capped Count.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Newsletter
{
    using System;
    using System.Collections.Generic;
    using Eltaria.DataObject.Newsletter.EmailList;

    public class NewsletterEmailListRequestPcl
    {
        public int Count { get; set; } = 5;
        public int Page { get; set; } = 1;
        public List<NewsletterEmailListFilterSdo> FilteringList { get; set; }
        public List<NewsletterEmailListSortingSdo> SortingList { get; set; }
        public Guid NewsletterId { get; set; }

        /// <summary>
        /// Math.Min only caps from above: 80 becomes 50 and 10 stays 10, but zero or negative
        /// counts are left as they are.
        /// </summary>
        public void Valid()
        {
            // guardrail
            Count = System.Math.Min(Count, 50);
        }

        /// <summary>
        /// Missing filter or sort lists become new empty lists, while NewsletterId and Page are
        /// copied unchanged.
        /// </summary>
        public NewsletterEmailListPagingRequestSdo GetSdo()
        {
            return new NewsletterEmailListPagingRequestSdo
            {
                Count = Count,
                FilteringList = FilteringList ?? new List<NewsletterEmailListFilterSdo>(),
                Page = Page,
                SortingList = SortingList ?? new List<NewsletterEmailListSortingSdo>(),
                NewsletterId = NewsletterId
            };
        }
    }
}
