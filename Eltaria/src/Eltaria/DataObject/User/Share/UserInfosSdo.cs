/*
 * Identifies a user by id and username, with their culture and website link.
 */
using System;

namespace Eltaria.DataObject.User.Share
{
    public class UserInfosSdo
    {
        public Guid UsrId { get; set; }
        public string Culture { get; set; }
        public string WebsiteLink { get; set; }
        public string Username { get; set; }
    }
}
