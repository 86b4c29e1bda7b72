/*
 * Pinned block carrying a list of posts and its tile size; the converter attribute turns JSON
 * whose Type is Pinned back into this class.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Moblock
{
    [JsonConverter(typeof(MoblockJsonConverter))]
    public class PinnedMoblockSdo : MoblockSdo
    {
        public List<EltariaPostSdo> Posts { get; set; }
        public TileSizeTypeSdo TileSize { get; set; }
        public override MoblockTypeSdo Type => MoblockTypeSdo.Pinned;
    }
}
