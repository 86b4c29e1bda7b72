/*
 * Shared base for channel block configs: tile size, item count and a ChannelId that subclasses may
 * override.
 */
using System;
using Eltaria.DataObject.Moblock.Enums;

namespace Eltaria.DataObject.Moblock.Config
{
    public abstract class BaseChannelMoblockConfigSdo : MoblockConfigSdo
    {
        public virtual Guid ChannelId { get; set; }
        public TileSizeTypeSdo TileSize { get; set; }
        public int Count { get; set; }
    }
}
