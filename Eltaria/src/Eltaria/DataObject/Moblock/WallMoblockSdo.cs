/*
 * Wall block with a channel id and post pin filter; unlike its config counterpart it has no
 * UseDefaultChannel flag.
 */
using System;
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Moblock
{
    [JsonConverter(typeof(MoblockJsonConverter))]
    public class WallMoblockSdo : MoblockSdo
    {
        public Guid ChannelId { get; set; }
        public override MoblockTypeSdo Type => MoblockTypeSdo.Wall;
        public PostPinFilterSdo PinFilter { get; set; }
    }
}
