/*
 * Pinned block config with tile size, count and an optional channel; a UseDefaultChannel flag sits
 * beside the nullable ChannelId, and this class does not choose between them.
 */
using System;
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;

namespace Eltaria.DataObject.Moblock.Config
{
    [JsonConverter(typeof(MoblockConfigJsonConverter))]
    public class PinnedMoblockConfigSdo : MoblockConfigSdo
    {
        public TileSizeTypeSdo TileSize { get; set; }
        public int Count { get; set; }
        public override MoblockTypeSdo Type => MoblockTypeSdo.Pinned;
        public Guid? ChannelId { get; set; }
        public bool UseDefaultChannel { get; set; }
    }
}
