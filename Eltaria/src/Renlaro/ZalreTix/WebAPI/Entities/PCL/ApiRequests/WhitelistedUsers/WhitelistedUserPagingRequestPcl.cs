/*
 * Whitelisted-user paging query, defaulting to 5 items on page 1; call Valid before GetSdo so that
 * the capped Count is the one copied.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.WhiteListedUsers;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.WhitelistedUsers
{
    public class WhitelistedUserPagingRequestPcl
    {
        public int Count { get; set; } = 5;
        public int Page { get; set; } = 1;
        public bool IsTrusted { get; set; }
        public List<WhiteListedUserListFilterSdo> FilteringList { get; set; }
        public List<WhiteListedUserListSortingSdo> SortingList { get; set; }

        public void Valid()
        {
            // Caps Count at 50: 120 becomes 50, while 20, zero or negatives stay unchanged.
            Count = Math.Min(Count, 50);
        }

        public WhiteListedUserPagingRequestSdo GetSdo()
        {
            // Null filter or sort lists are replaced by empty ones, so the data object never holds
            // null for them.
            return new WhiteListedUserPagingRequestSdo()
            {
                Count = this.Count,
                FilteringList = this.FilteringList ?? new List<WhiteListedUserListFilterSdo>(),
                Page = this.Page,
                SortingList = this.SortingList ?? new List<WhiteListedUserListSortingSdo>(),
                IsTrusted = IsTrusted

            };

        }
    }
}
