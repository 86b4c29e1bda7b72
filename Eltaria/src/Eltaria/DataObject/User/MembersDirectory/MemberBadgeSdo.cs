/*
 * A badge as shown for a member, with its level, type, date added and the user who added it.
 */
using Newtonsoft.Json;

using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Badge.Enums;

using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.User.MembersDirectory
{
    public class MemberBadgeSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Left out when this object is written with Newtonsoft.Json.
        /// </summary>
        [JsonIgnore]
        public IEnumerable<BadgeContentSdo> Contents { get; set; }

        public string Image { get; set; }
        public int Level { get; set; }
        public DateTime AddedAt { get; set; }
        public BadgeTypeSdo Type { get; set; }
        public UserLightSdo AddedBy { get; set; }
    }
}
