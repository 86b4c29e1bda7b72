/*
 * Converts pinned blocks to and from their cached form. GetMoblockDescriptor writes each post to
 * the post cache and keeps only the ids, and GetMoblock rebuilds the block by loading those ids
 * back from the cache. Cancellation before or after loading yields a pinned block with Guid.Empty
 * and no posts instead of partial data.
 */
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.MoblockCache.CacheDescriptors;
using Eltaria.Mobile.Core.Services.MoblockCache.Models;
using Eltaria.Mobile.Core.Services.Posts;

namespace Eltaria.Mobile.Core.Services.MoblockCache.MoblockCacheHandlers;

internal class PinnedMoblockCacheHandler : MoblockCacheHandler
{
	public override async Task<GetMoblockResult> GetMoblock(CancellationToken ct, MoblockDescriptor moblockDescriptor)
	{
		if (ct.IsCancellationRequested)
		{
			return new GetMoblockResult
			{
				Moblock = new PinnedMoblockSdo
				{
					Id = Guid.Empty,
					Posts = new List<EltariaPostSdo>()
				}
			};
		}

		if (moblockDescriptor is PinnedMoblockDescriptor pinnedMoblockDescriptor)
		{
			var pinnedMoblock = new PinnedMoblockSdo
			{
				Id = pinnedMoblockDescriptor.Id,
				TileSize = pinnedMoblockDescriptor.TileSize,
				Title = pinnedMoblockDescriptor.Title,
				Posts = new List<EltariaPostSdo>()
			};

			var listTasks = new List<Task<EltariaPostSdo>>();

			// Loads start concurrently as they are queued. On cancellation the loop stops adding
			// more, and the check after WhenAll then discards what was loaded.
			foreach (var postId in pinnedMoblockDescriptor.PostKeys.Safe())
			{
				if (ct.IsCancellationRequested)
				{
					break;
				}

				listTasks.Add(MoblockCacheService.Instance.LoadPostFromCache(ct, postId));
			}

			// Task.WhenAll returns results in task order, so the posts keep the order of PostKeys.
			var results = await Task.WhenAll(listTasks).ConfigureAwait(false);

			if (ct.IsCancellationRequested)
			{
				return new GetMoblockResult
				{
					Moblock = new PinnedMoblockSdo
					{
						Id = Guid.Empty,
						Posts = new List<EltariaPostSdo>()
					}
				};
			}

			pinnedMoblock.Posts.AddRange(results);

			return new GetMoblockResult
			{
				Moblock = pinnedMoblock
			};
		}

		// A descriptor of another type yields a result with Moblock left unset.
		return new GetMoblockResult();
	}

	public override async Task<MoblockDescriptor> GetMoblockDescriptor(CancellationToken ct, MoblockSdo moblock, List<EltariaPostSdo> posts, PostsListDescriptor postListDescriptor)
	{
		if (moblock is PinnedMoblockSdo pinnedMoblock)
		{
			var moblockDescriptor = new PinnedMoblockDescriptor
			{
				Id = pinnedMoblock.Id,
				Title = pinnedMoblock.Title,
				TileSize = pinnedMoblock.TileSize,
				PostKeys = new List<Guid>(pinnedMoblock.Posts.Safe().Select(p => p.Id)),
			};

			// Cache writes run concurrently, and all of them finish before the descriptor is
			// returned, so a later GetMoblock can find every key.
			var listTasks = new List<Task>();

			foreach (var post in pinnedMoblock.Posts.Safe())
			{
				listTasks.Add(MoblockCacheService.Instance.StorePostInCache(post));
			}

			await Task.WhenAll(listTasks).ConfigureAwait(false);

			return moblockDescriptor;
		}

		return null;
	}
}
