/*
 * Adds nothing to BaseChannelMoblockSdo but its fixed Trending Type, which the converter reads
 * back.
 */
using System;
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;

namespace Eltaria.DataObject.Moblock
{
    [JsonConverter(typeof(MoblockJsonConverter))]
    public class TrendingMoblockSdo : BaseChannelMoblockSdo
    {
        public override MoblockTypeSdo Type => MoblockTypeSdo.Trending;
    }
}
