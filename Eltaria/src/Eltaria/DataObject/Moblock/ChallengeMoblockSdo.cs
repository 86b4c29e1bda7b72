/*
 * Moblock carrying challenge ranking data, one ChallengeRankSdo plus a list of per-user ranks,
 * serialized through MoblockJsonConverter and always reporting Challenge as its type.
 */
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Moblock
{
    [JsonConverter(typeof(MoblockJsonConverter))]
    public class ChallengeMoblockSdo : MoblockSdo
    {
        /// <summary>
        /// Type is a getter-only expression, so it cannot be set from outside.
        /// </summary>
        public override MoblockTypeSdo Type => MoblockTypeSdo.Challenge;
        public ChallengeRankSdo ChallengeRank { get; set; }
        public List<ChallengeUserRankSdo> ChallengeRankList { get; set; }
    }
}
