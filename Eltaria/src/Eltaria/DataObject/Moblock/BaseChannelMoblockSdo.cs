/*
 * Shared shape for channel-style moblocks: a list of posts, a channel Guid and a tile size,
 * inherited by ChannelMoblockSdo and MyEltariaMoblockSdo.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Moblock.JsonConverters;
using Eltaria.DataObject.Post;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Moblock
{
    public abstract class BaseChannelMoblockSdo : MoblockSdo
    {
        public List<EltariaPostSdo> Posts { get; set; }
        public Guid ChannelId { get; set; }
        public TileSizeTypeSdo TileSize { get; set; }
    }
}
