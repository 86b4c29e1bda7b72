/*
 * Maps each social wall channel config type to a fixed channel id through a static lookup table.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.SocialWall
{
    public static class SocialWallConfigChannelTypeSdoExtension
    {
        public static Guid? GetChannelId(this SocialWallChannelConfigTypeSdo swct)
        {
            // The indexer throws KeyNotFoundException for any type missing from the table. News is
            // listed but maps to null, so callers get no id for it.
            return channelTypeDico[swct];
        }
        private static Dictionary<SocialWallChannelConfigTypeSdo, Guid?> channelTypeDico = new Dictionary<SocialWallChannelConfigTypeSdo, Guid?>()
        {
            { SocialWallChannelConfigTypeSdo.MultiChannel, Guid.Parse("88888888-8888-8888-8888-888888888888") },
            { SocialWallChannelConfigTypeSdo.TopTrend, Guid.Parse("77777777-7777-7777-7777-777777777777") },
            { SocialWallChannelConfigTypeSdo.MyEltaria, Guid.Parse("00000000-0000-0000-0000-000000000000") },
            { SocialWallChannelConfigTypeSdo.News, null }
        };
    }
}
