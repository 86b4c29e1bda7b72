using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.SupportMyCause.Front
{
    public class SmcProjectVoteStatSdo
    {
        /// <summary>
        /// One page of users, as UserPicSdo, with the paging info for that page.
        /// </summary>
        public IList<UserPicSdo> UsersPage { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
