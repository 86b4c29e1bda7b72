/*
 * Fetches pages of news feed items from the /NewsFeed endpoint and caches them per page.
 * GetNewsFeedAsync is an awaitable cache-first read with an optional forced refresh. GetNewsfeed
 * returns an observable that pairs the API request with cache read and write callbacks. Both build
 * the same cache key from the page size and the before timestamp, so they read and write the same
 * cache entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Extensions;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Newsfeed;

internal class NewsFeedService : ServiceBase
{
    private static NewsFeedService _instance;
    private static readonly object Instancelock = new object();
    private const string RootCacheKey = "NewsFeed";

    public static NewsFeedService Instance
    {
        get
        {
            if (_instance != null) return _instance;
            lock (Instancelock)
            {
                if (_instance == null)
                {
                    _instance = new NewsFeedService();
                }
            }
            return _instance;
        }
    }

    public async Task<IList<NewsFeedItemExtended>> GetNewsFeedAsync(DateTime? before, int count, CancellationToken ct, bool forceRefresh = false)
    {
        // The key combines count and before in round-trip ("o") format. When before is null,
        // DateTime.MinValue is used instead, so for example count 20 with no before gives the
        // parts "20" and "0001-01-01T00:00:00.0000000".
        string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetNewsFeedAsync), count.ToString(), before.HasValue ? before.Value.ToString("o") : DateTime.MinValue.ToString("o"));
        
        // forceRefresh skips only the cache read, and a fresh result is still written back below.
        if (!forceRefresh)
        {
            IList<NewsFeedItemExtended> cachedValue = await CacheService.Instance.GetObjectAsync<IList<NewsFeedItemExtended>>(cacheKey, nameof(GetNewsFeedAsync));
            if (cachedValue != null)
            {
                return cachedValue;
            }
        }

        var parameters = new List<KeyValuePair<string, string>>
        {
            new("Count", count.ToString())
        };
        
        // Before is sent only when given, so a request without a timestamp carries Count alone.
        if (before.HasValue)
        {
            parameters.Add(new KeyValuePair<string, string>("Before", before.Value.ToString("o")));
        }
        
        IList<NewsFeedItemExtended> result = await WebApiHttpClient.Instance.GetAsync<IList<NewsFeedItemExtended>>("/NewsFeed", ct, parameters);
        
        // A null or empty response is returned without caching, so the next call for the same page
        // goes to the API again.
        if (result?.Count > 0)
        {
            await CacheService.Instance.StoreObjectAsync(result, cacheKey, CacheDurationInMn.Five, nameof(GetNewsFeedAsync));
        }
        
        return result;
    }

    public IObservable<IList<NewsFeedItemExtended>> GetNewsfeed(CancellationToken ct, DateTime? before, int count, GetRequestReturnMode returnMode = GetRequestReturnMode.CacheThenAPI)
    {
        // The key uses nameof(GetNewsFeedAsync), not this method's name, so it matches the key
        // GetNewsFeedAsync computes for the same count and before.
        string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetNewsFeedAsync), count.ToString(),
            before.HasValue ? before.Value.ToString("o") : DateTime.MinValue.ToString("o"));
        var parameters = new List<KeyValuePair<string, string>>
        {
            new("Count", count.ToString())
        };
        
        if (before.HasValue)
        {
            parameters.Add(new KeyValuePair<string, string>("Before", before.Value.ToString("o")));
        }

        // The cache reader and writer are closures over cacheKey, and returnMode, CacheThenAPI by
        // default, is passed through to WithCache.
        return WebApiHttpClient.Instance.ObservableGet<IList<NewsFeedItemExtended>>(ct, "/NewsFeed", parameters)
            .WithCache("Store - /NewsFeed", 
                (innerCt) => GetNewsfeedFromCache(innerCt, cacheKey),
                (innerCt, response) => StoreNewsfeedInCache(cacheKey, response),
                returnMode: returnMode);
    }

    private Task<IList<NewsFeedItemExtended>> GetNewsfeedFromCache(CancellationToken ct, string cacheKey)
    {
        return CacheService.Instance.GetObjectAsync<IList<NewsFeedItemExtended>>(cacheKey, nameof(GetNewsfeedFromCache));
    }

    private Task StoreNewsfeedInCache(string cacheKey, IList<NewsFeedItemExtended> newsfeed)
    {
        // Null fails this check as well, because null != true holds, so neither null nor empty
        // lists reach the cache.
        if (newsfeed?.Safe().Any() != true)
        {
            // We do not save the empty collection
            return Task.CompletedTask;
        }
        
        // GetNewsFeedAsync stores with CacheDurationInMn.Five, while this path stores the same key
        // with CacheDurationInMn.None.
        return CacheService.Instance.StoreObjectAsync(newsfeed, cacheKey, CacheDurationInMn.None, nameof(StoreNewsfeedInCache));
    }
}
