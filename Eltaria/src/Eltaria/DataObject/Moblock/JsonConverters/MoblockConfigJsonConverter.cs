/*
 * Reads the Type string of a block config's JSON object and returns a new, empty instance of the
 * matching config class, or null when none applies. Seven types map to classes; Other, Campaign,
 * MyContent and SelectedPosts do not. The config classes name this converter in their
 * JsonConverter attribute.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.JsonConverters;
using Eltaria.DataObject.Moblock.Config;
using Eltaria.DataObject.Moblock.Enums;
using System;

namespace Eltaria.DataObject.Moblock.JsonConverters
{
    public class MoblockConfigJsonConverter : JsonCreationConverter<MoblockConfigSdo>
    {
        protected override MoblockConfigSdo Create(Type objectType, JObject jObject)
        {
            // A missing Type gives a null string and TryParse fails; the parse is case-sensitive,
            // so "wall" fails while "Wall" yields WallMoblockConfigSdo, and a numeric string like
            // "99" parses but falls to default.
            if (!Enum.TryParse(jObject.Value<string>(nameof(MoblockSdo.Type)), out MoblockTypeSdo type))
                return null;

            switch (type)
            {
                case MoblockTypeSdo.Other:
                    return null;
                case MoblockTypeSdo.Channel:
                    return new ChannelMoblockConfigSdo();
                case MoblockTypeSdo.MyEltaria:
                    return new MyEltariaMoblockConfigSdo();
                case MoblockTypeSdo.Trending:
                    return new TrendingMoblockConfigSdo();
                case MoblockTypeSdo.Gamification:
                    return new GamificationMoblockConfigSdo();
                case MoblockTypeSdo.Challenge:
                    return new ChallengeMoblockConfigSdo();
                case MoblockTypeSdo.Pinned:
                    return new PinnedMoblockConfigSdo();
                case MoblockTypeSdo.Wall:
                    return new WallMoblockConfigSdo();
                // Like Other, these types have no config class here and yield null.
                case MoblockTypeSdo.Campaign:
                    return null;
                case MoblockTypeSdo.MyContent:
                    return null;
                case MoblockTypeSdo.SelectedPosts:
                    return null;
                default:
                    return null;
            }
        }
    }
}
