/*
 * One whitelist entry in a list: status, user and admin in light form, import and last update
 * dates, and whether the user is allowed.
 */
using System;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.WhiteListedUsers
{
    public class WhiteListedUserItemSdo
    {
        public Guid Id { get; set; }
        public WhiteListedUserStatusSdo Status { get; set; }

        public UserLightSdo User { get; set; }
        public DateTime ImportDate { get; set; }
        public UserLightSdo Admin { get; set; }
        public DateTime LastUpdateDate { get; set; }
        public bool IsAllowed { get; set; }

    }
}
