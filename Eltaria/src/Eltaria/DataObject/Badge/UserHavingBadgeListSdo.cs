/*
 * One page of user badges plus the total number of users holding the badge.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Badge
{
    public class UserHavingBadgeListSdo
    {
        public IList<UserBadgeSdo> UserListPaginated { get; set; }
        public int NbTotalUserHavingBadge { get; set; }
    }
}
