/*
 * Cached form of a wall block: the constructor fixes Type to Wall. Channel, pin filter and post
 * list descriptor are kept so the wall's posts can be reloaded.
 */
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Services.Posts;

namespace Eltaria.Mobile.Core.Services.MoblockCache.CacheDescriptors;

public class WallMoblockDescriptor : MoblockDescriptor
{
	public WallMoblockDescriptor()
	{
		Type = MoblockTypeSdo.Wall;
	}

	public Guid ChannelId
	{
		get;
		set;
	}

	public PostPinFilterSdo PinFilter
	{
		get;
		set;
	}

	public PostsListDescriptor PostListDescriptor
	{
		get;
		set;
	}
}
