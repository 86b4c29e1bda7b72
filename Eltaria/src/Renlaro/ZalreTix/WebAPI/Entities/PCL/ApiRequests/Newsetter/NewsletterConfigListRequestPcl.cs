/*
 * Collects paging, filter and sort input for a newsletter config list and turns it into a
 * ConfigListPagingRequestSdo. Valid must run before GetSdo, because GetSdo copies Count as it
 * stands.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Newsetter
{
    using System;
    using System.Collections.Generic;
    using Eltaria.DataObject.Communication.Filters;
    using Eltaria.DataObject.Newsletter;

    public class NewsletterConfigListRequestPcl
    {
        public int Count { get; set; } = 5;
        public int Page { get; set; } = 1;
        public List<NlConfigListFilterSdo> FilteringList { get; set; }
        public List<NlConfigListSortingSdo> SortingList { get; set; }
        public Guid RuleId { get; set; }

        /// <summary>
        /// Only the upper bound is enforced: a Count of 120 becomes 50, while 30, 0 or -3 stay
        /// unchanged, and Page is not touched.
        /// </summary>
        public void Valid()
        {
            // guardrail
            Count = System.Math.Min(Count, 50);
        }

        /// <summary>
        /// Null filter or sort lists become empty lists, so the Sdo always holds non-null
        /// collections.
        /// </summary>
        public ConfigListPagingRequestSdo GetSdo()
        {
            return new ConfigListPagingRequestSdo
            {
                Count = Count,
                FilteringList = FilteringList ?? new List<NlConfigListFilterSdo>(),
                Page = Page,
                SortingList = SortingList ?? new List<NlConfigListSortingSdo>(),
                RuleId = RuleId
            };
        }
    }
}
