/*
 * Free-answer list query for one PotId and AnswerId with paging, filters and sorts; Valid caps the
 * count and GetSdo copies the fields into a paging object.
 */
using Eltaria.DataObject.Questionnaire.Poll;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Questionnaire
{
    public class FreeAnswersListRequestPcl
    {
        public int Count { get; set; } = 5;
        public Guid PotId { get; set; }
        public Guid AnswerId { get; set; }
        public int Page { get; set; } = 1;
        public List<FreeAnswersListFilterSdo> FilteringList { get; set; }
        public List<FreeAnswersListSortingSdo> SortingList { get; set; }
        public void Valid()
        {
            // Caps Count at 50; call this before GetSdo, which copies Count as it stands.
            Count = Math.Min(Count, 50);
        }
        public FreeAnswersListPagingRequestSdo GetSdo()
        {
            // Null lists become empty ones in the copy, while this object's own lists stay null.
            return new FreeAnswersListPagingRequestSdo
            {
                Count = Count,
                PotId = PotId,
                AnswerId = AnswerId,
                FilteringList = FilteringList ?? new List<FreeAnswersListFilterSdo>(),
                Page = Page,
                SortingList = SortingList ?? new List<FreeAnswersListSortingSdo>()
            };
        }
    }
}
