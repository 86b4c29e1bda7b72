/*
 * Converts trending blocks to and from their cached form. GetMoblockDescriptor writes each post to
 * the post cache and keeps only the ids, and GetMoblock rebuilds the block by loading those ids
 * back from the cache. Cancellation before or after loading yields a trending block with
 * Guid.Empty and no posts instead of partial data.
 */
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.MoblockCache.CacheDescriptors;
using Eltaria.Mobile.Core.Services.MoblockCache.Models;
using Eltaria.Mobile.Core.Services.Posts;

namespace Eltaria.Mobile.Core.Services.MoblockCache.MoblockCacheHandlers;

internal class TrendingMoblockCacheHandler : MoblockCacheHandler
{
	public override async Task<GetMoblockResult> GetMoblock(CancellationToken ct, MoblockDescriptor moblockDescriptor)
	{
		if (ct.IsCancellationRequested)
		{
			return new GetMoblockResult
			{
				Moblock = new TrendingMoblockSdo
				{
					Id = Guid.Empty,
					Posts = new List<EltariaPostSdo>()
				}
			};
		}

		if (moblockDescriptor is TrendingMoblockDescriptor trendingMoblockDescriptor)
		{
			var trendingMoblock = new TrendingMoblockSdo
			{
				Id = trendingMoblockDescriptor.Id,
				TileSize = trendingMoblockDescriptor.TileSize,
				Title = trendingMoblockDescriptor.Title,
				Posts = new List<EltariaPostSdo>()
			};

			var listTasks = new List<Task<EltariaPostSdo>>();

			// Every key is queued even if cancellation is requested meanwhile. Only the check
			// after WhenAll discards the loaded posts.
			foreach (var postId in trendingMoblockDescriptor.PostKeys.Safe())
			{
				listTasks.Add(MoblockCacheService.Instance.LoadPostFromCache(ct, postId));
			}

			// Task.WhenAll returns results in task order, so the posts keep the order of PostKeys.
			var results = await Task.WhenAll(listTasks).ConfigureAwait(false);

			if (ct.IsCancellationRequested)
			{
				return new GetMoblockResult
				{
					Moblock = new TrendingMoblockSdo
					{
						Id = Guid.Empty,
						Posts = new List<EltariaPostSdo>()
					}
				};
			}

			trendingMoblock.Posts.AddRange(results);

			return new GetMoblockResult
			{
				Moblock = trendingMoblock,
			};
		}

		// A descriptor of another type yields a result with Moblock left unset.
		return new GetMoblockResult();
	}

	public override async Task<MoblockDescriptor> GetMoblockDescriptor(CancellationToken ct, MoblockSdo moblock, List<EltariaPostSdo> posts, PostsListDescriptor postListDescriptor)
	{
		if (moblock is TrendingMoblockSdo trendingMoblock)
		{
			var moblockDescriptor = new TrendingMoblockDescriptor
			{
				Id = trendingMoblock.Id,
				Title = trendingMoblock.Title,
				TileSize = trendingMoblock.TileSize,
				PostKeys = new List<Guid>(trendingMoblock.Posts.Safe().Select(p => p.Id)),
			};

			// Cache writes run concurrently and all finish before the descriptor is returned, so a
			// later GetMoblock can find every key.
			var listTasks = new List<Task>();

			foreach (var post in trendingMoblock.Posts.Safe())
			{
				listTasks.Add(MoblockCacheService.Instance.StorePostInCache(post));
			}

			await Task.WhenAll(listTasks).ConfigureAwait(false);

			return moblockDescriptor;
		}

		return null;
	}
}
