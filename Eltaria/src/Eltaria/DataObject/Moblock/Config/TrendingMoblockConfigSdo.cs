/*
 * Trending block config whose ChannelId always reads one fixed GUID, built anew on each read; like
 * MyEltaria, an assigned value is never read back.
 */
using System;
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;

namespace Eltaria.DataObject.Moblock.Config
{
    [JsonConverter(typeof(MoblockConfigJsonConverter))]
    public class TrendingMoblockConfigSdo : BaseChannelMoblockConfigSdo
    {
        public override Guid ChannelId => new Guid("77777777-7777-7777-7777-777777777777");
        public override MoblockTypeSdo Type => MoblockTypeSdo.Trending;
    }
}
