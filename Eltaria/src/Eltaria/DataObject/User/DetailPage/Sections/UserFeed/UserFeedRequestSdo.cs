/*
 * Parameters for fetching a user's feed page: who asks, whose feed, type and picture filters,
 * paging token and an optional delegate. Count defaults to 15 items.
 */
using System;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.User.DetailPage.Sections.UserFeed
{
    public class UserFeedRequestSdo
    {
        public int Count { get; set; } = 15;

        public Guid CopId { get; set; }

        public Guid DetailedUserId { get; set; }

        public Guid AskingUserId { get; set; }

        public UserFeedItemTypeSdo? ItemType { get; set; }

        public bool OnlyPictures { get; set; }

        public string ContinuationToken { get; set; }

        public Guid? DelegateUsrId { get; set; }

        public bool IsMe()
        {
            return AskingUserId == DetailedUserId;
        }

        public bool NoCache()
        {
            // Caching is skipped when users view their own feed or when a delegate is set.
            return IsMe() || DelegateUsrId.HasValue;
        }
    }
}
