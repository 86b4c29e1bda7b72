/*
 * Caches a screen's moblock list as a MoblockListDescriptor under a key the caller supplies, and
 * rebuilds it later, handing each moblock to the handler registered for its type. StoreMoblocks
 * turns the moblocks into descriptors one by one and writes the list. GetMoblocks reads that list,
 * asks the handlers for all moblocks in parallel and merges the wall result's posts and channel
 * data into the top-level result. Individual posts are cached separately under a key built from
 * their id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.Moblock.Enums;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.MoblockCache.CacheDescriptors;
using Eltaria.Mobile.Core.Services.MoblockCache.MoblockCacheHandlers;
using Eltaria.Mobile.Core.Services.MoblockCache.Models;
using Eltaria.Mobile.Core.Services.Posts.Models;

namespace Eltaria.Mobile.Core.Services.MoblockCache;

internal class MoblockCacheService : ServiceBase
{
    /// <summary>
    /// Moblock types missing from this map are skipped silently both when storing and when loading,
    /// so they never reach the cache or the result.
    /// </summary>
    private readonly Dictionary<MoblockTypeSdo, MoblockCacheHandler> _cacheHandlers;

    private static readonly object Instancelock = new object();
    
    /// <summary>
    /// Singleton instance
    /// </summary>
    private static MoblockCacheService _instance;

    /// <summary>
    /// Thread-safe singleton instance accessor
    /// </summary>
    public static MoblockCacheService Instance
    {
        get
        {
            // The outer check avoids taking the lock once the instance exists; the inner check
            // stops two threads that both saw null from each creating one.
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new MoblockCacheService();
                    }
                }
            }

            return _instance;
        }
    }

    public MoblockCacheService()
    {
        _cacheHandlers = new Dictionary<MoblockTypeSdo, MoblockCacheHandler>
        {
            { MoblockTypeSdo.Pinned, new PinnedMoblockCacheHandler() },
            { MoblockTypeSdo.Trending, new TrendingMoblockCacheHandler() },
            { MoblockTypeSdo.Wall, new WallMoblockCacheHandler() },
        };
    }

    public async Task<GetMoblocksResult> GetMoblocks(
        CancellationToken ct,
        string cacheKey)
    {
        MoblockListDescriptor moblockListDescriptor = await GetMoblockListDescriptor(ct, cacheKey).ConfigureAwait(false);

        // A null result means nothing is cached under this key, which callers can tell apart from
        // a cached but empty list.
        if (moblockListDescriptor == null)
        {
            return null;
        }

        GetMoblocksResult moblocks = new()
        {
            Moblocks = new List<MoblockSdo>(),
            IsFromCache = true
        };

        List<Task<GetMoblockResult>> moblockTasks = new();

        foreach (MoblockDescriptor moblockDescriptor in moblockListDescriptor.MoblockDescriptors.Safe())
        {
            // Handler calls are started here rather than awaited one by one, so all moblocks load
            // concurrently; a fault in any one of them makes the WhenAll below throw.
            if (this._cacheHandlers.TryGetValue(moblockDescriptor.Type, out var handler))
            {
                moblockTasks.Add(handler.GetMoblock(ct, moblockDescriptor));
            }
        }

        // Wait for all moblock tasks to complete
        GetMoblockResult[] moblockResults = await Task.WhenAll(moblockTasks).ConfigureAwait(false);

        // Process moblock results
        foreach (GetMoblockResult result in moblockResults)
        {
            // Task.WhenAll keeps the order of the task list, so Moblocks follows the stored
            // descriptor order. A wall result supplies the page-level post data instead of a
            // moblock; if several are present, the last one wins.
            if (result is GetWallMoblockResult wallMoblock)
            {
                moblocks.ChannelId = wallMoblock.ChannelId;
                moblocks.Posts = wallMoblock.Posts;
                moblocks.PostPinFilter = wallMoblock.PostPinFilter;
                moblocks.PostListDescriptor = wallMoblock.PostListDescriptor;
            }
            else
            {
                moblocks.Moblocks.Add(result.Moblock);
            }
        }

        return moblocks;
    }

    public Task<MoblockListDescriptor> GetMoblockListDescriptor(CancellationToken ct, string cacheKey)
    {
        return this.GetMoblockListDescriptorImpl(ct, cacheKey);
    }

    private Task<MoblockListDescriptor> GetMoblockListDescriptorImpl(CancellationToken ct, string cacheKey)
    {
        return CacheService.Instance.GetObjectAsync<MoblockListDescriptor>(cacheKey, nameof(this.GetMoblockListDescriptorImpl));
    }

    public async Task StoreMoblocks(
        CancellationToken ct,
        string cacheKey,
        GetMoblocksResult getMoblocksResult)
    {
        List<MoblockDescriptor> moblockDescriptors =
            new List<MoblockDescriptor>();

        foreach (MoblockSdo moblock in getMoblocksResult.Moblocks.Safe())
        {
            // Descriptors are built sequentially; on cancellation the loop stops and the check
            // below skips the write, so a partial list is never stored.
            if (ct.IsCancellationRequested)
            {
                break;
            }

            if (this._cacheHandlers.TryGetValue(moblock.Type, out var handler))
            {
                // Every handler receives the same wall posts and post-list descriptor from the
                // overall result, whatever its moblock type.
                MoblockDescriptor moblockDescriptor = await handler.GetMoblockDescriptor(ct, moblock,
                    getMoblocksResult.Posts, getMoblocksResult.PostListDescriptor).ConfigureAwait(false);
                moblockDescriptors.Add(moblockDescriptor);
            }
        }

        if (ct.IsCancellationRequested)
        {
            return;
        }

        MoblockListDescriptor moblockListDescriptor = new MoblockListDescriptor
        {
            MoblockDescriptors = moblockDescriptors,
        };

        await CacheService.Instance.StoreObjectAsync(moblockListDescriptor, cacheKey, CacheDurationInMn.None, nameof(this.StoreMoblocks)).ConfigureAwait(false);
    }
    
    public async Task<EltariaPostSdo> LoadPostFromCache(
        CancellationToken ct,
        Guid id)
    {
        // LoadPostFromCache, StorePostInCache and DeletePostFromCache must build this key
        // identically, or a stored post could not be found or cleared.
        string postCacheKey = CacheService.Instance.ComputeCacheKey("Posts", "Post",
            id.ToString());

        EltariaPostSdo post = await CacheService.Instance.GetObjectAsync<EltariaPostSdo>(postCacheKey, nameof(this.LoadPostFromCache)).ConfigureAwait(false);

        return post;
    }

    public Task StorePostInCache(EltariaPostSdo post)
    {
        string postCacheKey = CacheService.Instance.ComputeCacheKey("Posts", "Post",
            post.Id.ToString());

        return CacheService.Instance.StoreObjectAsync(post, postCacheKey, CacheDurationInMn.None, nameof(this.StorePostInCache));
    }

    public Task DeletePostFromCache(Guid postId)
    {
        string postCacheKey = CacheService.Instance.ComputeCacheKey("Posts", "Post",
            postId.ToString());

        return CacheService.Instance.ClearCacheAsync(postCacheKey);
    }
}
