/*
 * Does for delivered blocks what MoblockConfigJsonConverter does for their configs: maps the Type
 * string to a new, empty MoblockSdo subclass, with the same seven cases and the same null results.
 */
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.JsonConverters;
using Eltaria.DataObject.Moblock.Enums;
using System;

namespace Eltaria.DataObject.Moblock.JsonConverters
{
    public class MoblockJsonConverter : JsonCreationConverter<MoblockSdo>
    {
        protected override MoblockSdo Create(Type objectType, JObject jObject)
        {
            // The parse is case-sensitive, so a missing Type or a name like "pinned" fails and
            // drops to the final null.
            if (Enum.TryParse(jObject.Value<string>(nameof(MoblockSdo.Type)), out MoblockTypeSdo type))
            {
                switch (type)
                {
                    case MoblockTypeSdo.Other:
                        return null;
                    case MoblockTypeSdo.Channel:
                        return new ChannelMoblockSdo();
                    case MoblockTypeSdo.MyEltaria:
                        return new MyEltariaMoblockSdo();
                    case MoblockTypeSdo.Trending:
                        return new TrendingMoblockSdo();
                    case MoblockTypeSdo.Gamification:
                        return new GamificationMoblockSdo();
                    case MoblockTypeSdo.Challenge:
                        return new ChallengeMoblockSdo();
                    case MoblockTypeSdo.Pinned:
                        return new PinnedMoblockSdo();
                    case MoblockTypeSdo.Wall:
                        return new WallMoblockSdo();
                    // Campaign, MyContent and SelectedPosts parse but have no class here, so they
                    // yield null just as Other and unknown numbers do.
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
            // Reached only when parsing fails; a parsed but unmapped value returns null from the
            // switch instead.
            return null;
        }
    }
}
