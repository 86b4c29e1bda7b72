/*
 * Moblock for gamification content holding a list of leaderboard users and the last badge; its
 * Type is always Gamification and its JSON goes through MoblockJsonConverter.
 */
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;
using Eltaria.DataObject.User.Leaderboard;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Moblock
{
    [JsonConverter(typeof(MoblockJsonConverter))]
    public class GamificationMoblockSdo : MoblockSdo
    {
        public override MoblockTypeSdo Type => MoblockTypeSdo.Gamification;
        public List<LeaderboardUserSdo> Users { get; set; }
        public BadgeSdo LastBadge { get; set; }
    }
}
