/*
 * Cached form of a pinned block: the constructor fixes Type to Pinned, and posts are kept only as
 * ids.
 */
using Eltaria.DataObject.Moblock.Enums;

namespace Eltaria.Mobile.Core.Services.MoblockCache.CacheDescriptors;

public class PinnedMoblockDescriptor : MoblockDescriptor
{
	public PinnedMoblockDescriptor()
	{
		Type = MoblockTypeSdo.Pinned;
	}

	public TileSizeTypeSdo TileSize
	{
		get;
		set;
	}

	public List<Guid> PostKeys
	{
		get;
		set;
	}
}
