/*
 * Holds a user's daily-digest and daily-posts email flags for the company given by CompanyId.
 */
using System;

namespace Eltaria.DataObject.User.Profile
{
    public class UserProfileMailPreferencesSdo
    {
        public Guid CompanyId { get; set; }

        public bool EmailDailyDigest { get; set; }
        public bool EmailDailyPosts { get; set; }
    }
}
