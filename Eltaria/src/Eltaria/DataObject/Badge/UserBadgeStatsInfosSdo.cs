/*
 * A per-user statistics row: username, full name, badge level and attribution date.
 */
using System;

namespace Eltaria.DataObject.Badge
{
    public class UserBadgeStatsInfosSdo
    {
        public String Username { get; set; }

        public String FullName { get; set; }

        public int Level { get; set; }

        public DateTime DateAttribution { get; set; }
    }
}
