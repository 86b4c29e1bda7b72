/*
 * Fetches forest data, tree and planter lists, and stats from the web API, and caches each
 * non-null result for the MidDay duration. Keys are built from the root "Forest", the method name
 * and any user or paging arguments. Every read returns the cached value unless forceRefresh is set
 * or nothing is cached. In that case it calls the API and stores any non-null reply, with no
 * success check. Claiming a tree goes straight to the API, and InvalidateForestCache drops only
 * the GetForestAsync entry. One shared instance is reached through Instance.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Forest;
using Eltaria.DataObject.Forest;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Account;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Forest;

internal class ForestService : ServiceBase
{
    #region Construtor

    /// <summary>
    /// Guards the one-time creation of the shared instance in Instance.
    /// </summary>
    private static readonly object Instancelock = new();

    #endregion

    #region ServiceCache

    private const string RootCacheKey = "Forest";

    #endregion

    #region Singleton

    private static ForestService? _instance;

    public static ForestService Instance
    {
        get
        {
            // The outer check skips the lock once the instance exists. The inner check stops two
            // threads that both saw null from each creating a ForestService.
            if (_instance == null)
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new ForestService();
                    }
                }

            return _instance;
        }
    }

    #endregion

    /// <summary>
    /// The key holds only the root and the method name, so one entry serves every caller.
    /// InvalidateForestCache rebuilds this exact key to remove it.
    /// </summary>
    public async Task<ForestSdo?> GetForestAsync(CancellationToken ct, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetForestAsync");
        if (!forceRefresh)
        {
            var cacheForest = await CacheService.Instance.GetObjectAsync<ForestSdo?>(cacheKey, "GetForestAsync");
            if (cacheForest is not null) return cacheForest;
        } 
        var forest = await WebApiHttpClient.Instance.GetAsync<ForestSdo?>($"/Forest", ct);
        // Any non-null reply is cached. A null reply is returned uncached, so the next call
        // retries the API.
        if (forest is not null) await CacheService.Instance.StoreObjectAsync(forest, cacheKey, CacheDurationInMn.MidDay, "GetForestAsync");

        return forest;
    }
    
    /// <summary>
    /// count and page go into both the key and the query, so each pair is cached separately.
    /// Example: the defaults give key parts "ListMyTreesAsync", "10" and "1", and query pairs
    /// count=10 and page=1.
    /// </summary>
    public async Task<IList<TreeSdo>?> ListMyTreesAsync(CancellationToken ct, int count = 10, int page = 1, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "ListMyTreesAsync", count.ToString(), page.ToString());
        if (!forceRefresh)
        {
            var cacheForest = await CacheService.Instance.GetObjectAsync<IList<TreeSdo>?>(cacheKey, "ListMyTreesAsync");
            if (cacheForest is not null) return cacheForest;
        } 
        var query = new List<KeyValuePair<string, string>>
        {
            new("count", count.ToString()),
            new("page", page.ToString())
        };
        // queryParams is named because the query follows ct in the call.
        var forest = await WebApiHttpClient.Instance.GetAsync<IList<TreeSdo>?>("/Forest/MyTrees", ct, queryParams: query);
        if (forest is not null) await CacheService.Instance.StoreObjectAsync(forest, cacheKey, CacheDurationInMn.MidDay, "ListMyTreesAsync");

        return forest;
    }
    
    /// <summary>
    /// userId is part of both the key and the query, so each user's pages are cached apart from
    /// other users' and from ListMyTreesAsync.
    /// </summary>
    public async Task<IList<TreeSdo>?> ListTreesAsync(Guid userId, CancellationToken ct, int count = 10, int page = 1, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "ListTreesAsync", userId.ToString(), count.ToString(), page.ToString());
        if (!forceRefresh)
        {
            var cacheForest = await CacheService.Instance.GetObjectAsync<IList<TreeSdo>?>(cacheKey, "ListTreesAsync");
            if (cacheForest is not null) return cacheForest;
        } 
        var query = new List<KeyValuePair<string, string>>
        {
            new("userId", userId.ToString()),
            new("count", count.ToString()),
            new("page", page.ToString())
        };
        var forest = await WebApiHttpClient.Instance.GetAsync<IList<TreeSdo>?>("/Forest/Trees", ct, queryParams: query);
        if (forest is not null) await CacheService.Instance.StoreObjectAsync(forest, cacheKey, CacheDurationInMn.MidDay, "ListTreesAsync");

        return forest;
    }
    
    /// <summary>
    /// Same paging and caching as ListMyTreesAsync, against the planters endpoint, with its own
    /// method name in the key.
    /// </summary>
    public async Task<IList<PlanterSdo>?> ListPlantersAsync(CancellationToken ct, int count = 10, int page = 1, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "ListPlantersAsync", count.ToString(), page.ToString());
        if (!forceRefresh)
        {
            var cacheForest = await CacheService.Instance.GetObjectAsync<IList<PlanterSdo>?>(cacheKey, "ListPlantersAsync");
            if (cacheForest is not null) return cacheForest;
        } 
        var query = new List<KeyValuePair<string, string>>
        {
            new("count", count.ToString()),
            new("page", page.ToString())
        };
        var forest = await WebApiHttpClient.Instance.GetAsync<IList<PlanterSdo>?>("/Forest/Planters", ct, queryParams: query);
        if (forest is not null) await CacheService.Instance.StoreObjectAsync(forest, cacheKey, CacheDurationInMn.MidDay, "ListPlantersAsync");

        return forest;
    }

    /// <summary>
    /// Returns the API's bool as is. Nothing cached is cleared here, so stored tree lists and stats
    /// stay until they lapse or a read passes forceRefresh.
    /// </summary>
    public async Task<bool> ClaimTreeAsync(ClaimTreeRequest request)
    {
        var success = await WebApiHttpClient.Instance.PostAsync<bool>($"/Forest/Trees/Claim", request);
        return success;
    }
    
    /// <summary>
    /// Overall stats, cached under the root and the method name alone, with no paging parts.
    /// </summary>
    public async Task<ForestStatsSdo?> GetStatsAsync(CancellationToken ct, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetStatsAsync");
        if (!forceRefresh)
        {
            var cacheForestStats = await CacheService.Instance.GetObjectAsync<ForestStatsSdo?>(cacheKey, "GetStatsAsync");
            if (cacheForestStats is not null) return cacheForestStats;
        } 
        var forestStats = await WebApiHttpClient.Instance.GetAsync<ForestStatsSdo?>($"/Forest/Stats", ct);
        if (forestStats is not null) await CacheService.Instance.StoreObjectAsync(forestStats, cacheKey, CacheDurationInMn.MidDay, "GetStatsAsync");

        return forestStats;
    }
    
    /// <summary>
    /// Keyed apart from GetStatsAsync by method name, though both cache a ForestStatsSdo.
    /// </summary>
    public async Task<ForestStatsSdo?> GetMyStatsAsync(CancellationToken ct, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetMyStatsAsync");
        if (!forceRefresh)
        {
            var cacheForestStats = await CacheService.Instance.GetObjectAsync<ForestStatsSdo?>(cacheKey, "GetMyStatsAsync");
            if (cacheForestStats is not null) return cacheForestStats;
        } 
        var forestStats = await WebApiHttpClient.Instance.GetAsync<ForestStatsSdo?>($"/Forest/MyStats", ct);
        if (forestStats is not null) await CacheService.Instance.StoreObjectAsync(forestStats, cacheKey, CacheDurationInMn.MidDay, "GetMyStatsAsync");

        return forestStats;
    }
    
    /// <summary>
    /// Removes only the entry that GetForestAsync stores. Tree, planter and stats entries are left
    /// in place.
    /// </summary>
    public Task InvalidateForestCache()
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetForestAsync");
        return CacheService.Instance.ClearCacheAsync(cacheKey);
    }
}
