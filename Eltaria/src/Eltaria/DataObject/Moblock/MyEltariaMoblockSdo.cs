/*
 * Concrete channel moblock that adds only the fixed MyEltaria type and the MoblockJsonConverter
 * attribute to BaseChannelMoblockSdo.
 */
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;
using Eltaria.DataObject.Post;
using System;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Moblock
{
    [JsonConverter(typeof(MoblockJsonConverter))]
    public class MyEltariaMoblockSdo : BaseChannelMoblockSdo
    {
        public override MoblockTypeSdo Type => MoblockTypeSdo.MyEltaria;
    }
}
