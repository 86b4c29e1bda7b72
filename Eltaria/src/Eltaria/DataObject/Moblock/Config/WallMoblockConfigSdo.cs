/*
 * Wall block config with a channel id, a UseDefaultChannel flag and a post pin filter; unlike the
 * Pinned config, ChannelId here cannot be null.
 */
using System;
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Moblock.Config
{
    [JsonConverter(typeof(MoblockConfigJsonConverter))]
    public class WallMoblockConfigSdo : MoblockConfigSdo
    {
        public Guid ChannelId { get; set; }
        public bool UseDefaultChannel { get; set; }
        public PostPinFilterSdo PinFilter { get; set; }

        public override MoblockTypeSdo Type => MoblockTypeSdo.Wall;
    }
}
