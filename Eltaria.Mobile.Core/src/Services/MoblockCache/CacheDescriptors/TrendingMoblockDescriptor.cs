/*
 * Cached form of a trending block: the constructor fixes Type to Trending, and posts are kept only
 * as ids.
 */
using Eltaria.DataObject.Moblock.Enums;

namespace Eltaria.Mobile.Core.Services.MoblockCache.CacheDescriptors;

public class TrendingMoblockDescriptor : MoblockDescriptor
{
	public TrendingMoblockDescriptor()
	{
		Type = MoblockTypeSdo.Trending;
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
