/*
 * Identity and permission flags of the user whose feed is shown: Ugc creation, sharing, company
 * page shares, and internal or external commenting.
 */
using System;
namespace Eltaria.DataObject.User.DetailPage.Sections.UserFeed
{
    public class UserFeedUserInfosSdo
    {
        public Guid Id { get; set; }

        public string DisplayName { get; set; }

        public bool CanCreateUgc { get; set; }

        public bool CanShare { get; set; }

        public bool UserFeedCompanyPageShares { get; set; }

        public bool CanComment { get; set; }

        public bool CanCommentExternally { get; set; }
    }
}
