/*
 * Carries paging, rule, filter, sort and culture input for an audience list; Valid caps the page
 * size and GetSdo copies everything into an AudienceListPagingRequestSdo.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Audience;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Audience
{
    /// <summary>
    /// Requête de demande de liste des audiences
    /// </summary>
    public class AudienceListRequestPcl
    {
        /// <summary>
        /// Nombre d'items par page
        /// </summary>
        public int Count { get; set; } = 5;

        /// <summary>
        /// Page de résultat
        /// </summary>
        public int Page { get; set; } = 1;
        public Guid RuleId { get; set; }
        public List<AudienceListFilterSdo> FilteringList { get; set; }
        public List<AudienceListSortingSdo> SortingList { get; set; }
        public void Valid()
        {
            // Only lowers Count: 120 becomes 50, while 20, zero or negatives pass through
            // unchanged.
            Count = Math.Min(Count, 50);
        }

        /// <summary>
        /// Langue
        /// </summary>
        public string Culture { get; set; }

        /// <summary>
        /// Null filter or sorting lists become empty lists, so the result never holds null lists;
        /// Count is copied as is, so call Valid first for the cap to apply.
        /// </summary>
        public AudienceListPagingRequestSdo GetSdo()
        {
            return new AudienceListPagingRequestSdo()
            {
                Count = Count,
                RuleId = RuleId,
                FilteringList = FilteringList ?? new List<AudienceListFilterSdo>(),
                Page = Page,
                SortingList = SortingList ?? new List<AudienceListSortingSdo>(),
                Culture = Culture
            };
        }
    }
}
