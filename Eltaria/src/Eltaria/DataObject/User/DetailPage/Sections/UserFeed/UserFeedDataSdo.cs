/*
 * One page of a user's feed: items, page size, paging token, the detailed user, delegates and a
 * CMS list.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.ShareCMS;

namespace Eltaria.DataObject.User.DetailPage.Sections.UserFeed
{
    public class UserFeedDataSdo
    {
        public List<UserFeedItemSdo> Items { get; set; }

        public int NbItemsPerPage { get; set; }

        /// <summary>
        /// More pages exist while a non-empty token is returned.
        /// </summary>
        public bool ShowMore => !string.IsNullOrEmpty(ContinuationToken);

        public UserFeedUserInfosSdo DetailedUser { get; set; }

        public string ContinuationToken { get; set; }

        /// <summary>
        /// Starts empty, so HasDelegates is false without setup; setting it to null makes
        /// HasDelegates throw.
        /// </summary>
        public List<UserPicSdo> Delegates { get; set; } = new List<UserPicSdo>();

        public bool HasDelegates => Delegates.Any();

        public bool IsAskingUserInDelegates { get; set; }

        public List<FrontShareCmsNameSdo> CmsList { get; set; }
    }
}
