/*
 * Converts wall blocks to and from their cached form. GetMoblockDescriptor stores the posts passed
 * in and keeps the channel, pin filter and post list descriptor. GetMoblock reloads at most the
 * first 20 keyed posts and returns them with that context in a GetWallMoblockResult, whose Moblock
 * is null on every path. Cancellation or missing data yields no posts and Guid.Empty as channel.
 */
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.MoblockCache.CacheDescriptors;
using Eltaria.Mobile.Core.Services.MoblockCache.Models;
using Eltaria.Mobile.Core.Services.Posts;

namespace Eltaria.Mobile.Core.Services.MoblockCache.MoblockCacheHandlers;

internal class WallMoblockCacheHandler : MoblockCacheHandler
{
	public override async Task<GetMoblockResult> GetMoblock(CancellationToken ct, MoblockDescriptor moblockDescriptor)
	{
		if (ct.IsCancellationRequested)
		{
			return new GetWallMoblockResult
			{
				ChannelId = Guid.Empty,
				Moblock = null,
				Posts = new List<EltariaPostSdo>()
			};
		}

		var listTasks = new List<Task<EltariaPostSdo>>();

		if (moblockDescriptor is WallMoblockDescriptor wallMoblockDescriptor)
		{
			// If PostListDescriptor is null, the ?. makes the whole expression null, the pattern
			// fails and the empty result at the end is returned. Take(20) caps the load: with 35
			// keys, only the first 20 are fetched.
			if (wallMoblockDescriptor.PostListDescriptor?.PostsKeys.Safe().Take(20) is { } postsKeys)
			{
				foreach (var postId in postsKeys)
				{
					listTasks.Add(MoblockCacheService.Instance.LoadPostFromCache(ct, postId));
				}

				var results = await Task.WhenAll(listTasks).ConfigureAwait(false);

				if (ct.IsCancellationRequested)
				{
					return new GetWallMoblockResult
					{
						ChannelId = Guid.Empty,
						Moblock = null,
						Posts = new List<EltariaPostSdo>()
					};
				}

				// The whole PostListDescriptor is passed on, including keys beyond the 20 loaded.
				return new GetWallMoblockResult
				{
					ChannelId = wallMoblockDescriptor.ChannelId,
					Moblock = null,
					Posts = results?.ToList(),
					PostPinFilter = wallMoblockDescriptor.PinFilter,
					PostListDescriptor = wallMoblockDescriptor.PostListDescriptor
				};
			}
		}

		return new GetWallMoblockResult
		{
			ChannelId = Guid.Empty,
			Moblock = null,
			Posts = new List<EltariaPostSdo>()
		};
	}

	public override async Task<MoblockDescriptor> GetMoblockDescriptor(CancellationToken ct, MoblockSdo moblock, List<EltariaPostSdo> posts, PostsListDescriptor postListDescriptor)
	{
		if (moblock is WallMoblockSdo wallMoblock)
		{
			var moblockDescriptor = new WallMoblockDescriptor
			{
				Id = wallMoblock.Id,
				Title = wallMoblock.Title,
				ChannelId = wallMoblock.ChannelId,
				PinFilter = wallMoblock.PinFilter,
				PostListDescriptor = postListDescriptor
			};

			var listTasks = new List<Task>();

			// Posts come from the posts argument, not from the block. The caller must pass the
			// wall's posts so the keys in postListDescriptor can be reloaded later.
			foreach (var post in posts.Safe())
			{
				listTasks.Add(MoblockCacheService.Instance.StorePostInCache(post));
			}

			await Task.WhenAll(listTasks).ConfigureAwait(false);

			return moblockDescriptor;
		}

		return null;
	}
}
