/*
 * Gathers paging, filter and sort input for the public user list and builds a
 * PublicUserListPagingRequestSdo. Calling Valid before GetSdo keeps Count within the cap.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.PublicUserCard
{
    using System.Collections.Generic;
    using Eltaria.DataObject.PublicUserCard;

    public class PublicUserListRequestPcl
    {
        public int Count { get; set; } = 5;
        public int Page { get; set; } = 1;
        public List<PublicUserListFilterSdo> FilteringList { get; set; }
        public List<PublicUserListSortingSdo> SortingList { get; set; }

        /// <summary>
        /// Caps Count at 50, so 200 becomes 50 and 20 stays 20; lower values and Page are not
        /// checked.
        /// </summary>
        public void Valid()
        {
            // guardrail
            Count = System.Math.Min(Count, 50);
        }

        /// <summary>
        /// Replaces null filter or sort lists with empty ones so that the Sdo's collections are
        /// never null.
        /// </summary>
        public PublicUserListPagingRequestSdo GetSdo()
        {
            return new PublicUserListPagingRequestSdo
            {
                Count = Count,
                FilteringList = FilteringList ?? new List<PublicUserListFilterSdo>(),
                Page = Page,
                SortingList = SortingList ?? new List<PublicUserListSortingSdo>()
            };
        }
    }
}
