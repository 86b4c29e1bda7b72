/*
 * Concrete channel moblock that adds only the fixed Channel type and the MoblockJsonConverter
 * attribute to BaseChannelMoblockSdo.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;
using Eltaria.DataObject.Post;
using System;

namespace Eltaria.DataObject.Moblock
{
    [JsonConverter(typeof(MoblockJsonConverter))]
    public class ChannelMoblockSdo : BaseChannelMoblockSdo
    {
        public override MoblockTypeSdo Type => MoblockTypeSdo.Channel;
    }
}
