/*
 * One page of whitelisted users and the total user count.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.WhitelistedUsers
{
    public class WhitelistedUserPageSdo
    {
        public List<WhitelistedUserSdo> UserList { get; set; }
        public int TotalUsers { get; set; }
    }
}
