/*
 * Fetches the user's app catalog from the web API, grouped by category, as a flat list, as recents
 * or as search results, and maps lists to view models. The grouped, full and recent lists are
 * cached with CacheDurationInMn.Hour after a successful response, and a forced refresh skips the
 * cache read. ResetCacheKeys starts clearing the grouped and full lists in the background and
 * keeps that task. Later cached reads of those two lists await it first, so they do not read
 * entries that are about to be removed. Favorite and launch updates go straight to the API.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.MyApps.Front;
using Eltaria.DataObject.MyApps.Front;
using Eltaria.DataObject.WebAPI.ApiResponses.MyApps.Front;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.ViewModels.MyApps;

namespace Eltaria.Mobile.Core.Services.MyApps;

internal class MyAppsService
{
    /// <summary>
    /// Prefix for every cache key built here; ClearListCacheKeysAsync must use the same prefix and
    /// suffixes as the readers.
    /// </summary>
    private const string RootCacheKey = "MyAppsService";

    private static readonly object Instancelock = new object();

    /// <summary>
    /// Latest cache reset started by ResetCacheKeys; list reads wait for it before using the cache.
    /// </summary>
    private Task _pendingReset = Task.CompletedTask;

    /// <summary>
    /// Singleton instance
    /// </summary>
    private static MyAppsService _instance;

    /// <summary>
    /// Thread-safe singleton instance accessor
    /// </summary>
    public static MyAppsService Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new MyAppsService();
                    }
                }
            }

            return _instance;
        }
    }

    public async Task<List<MyAppsCategoryViewModel>> ListApps(CancellationToken ct, bool forceRefresh = false)
    {
        MyAppsByCategoryFrontListResponsePcl response = await GetAppsList(ct, forceRefresh);

        // A missing response and a failed call both end as an empty list, so callers cannot tell
        // them apart from an empty catalog.
        if (response?.AppList == null)
        {
            return new List<MyAppsCategoryViewModel>();
        }

        return response.AppList.ToViewModels()?.ToList();
    }

    public async Task<List<MyAppsAppViewModel>> ListAllApps(CancellationToken ct, bool forceRefresh = false)
    {
        MyAppsFrontListResponsePcl response = await GetAllAppsList(ct, forceRefresh);

        if (response?.AppList == null)
        {
            return new List<MyAppsAppViewModel>();
        }

        return response.AppList.ToViewModels().ToList();
    }

    private async Task<MyAppsByCategoryFrontListResponsePcl> GetAppsList(CancellationToken ct, bool forceRefresh)
    {
        string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "List");

        if (!forceRefresh)
        {
            // Waits for any reset still running; ClearListCacheKeysAsync catches its own
            // exceptions, so this await does not throw. A forced refresh skips the wait because it
            // never reads the cache.
            await _pendingReset;
            MyAppsByCategoryFrontListResponsePcl cachedResponse = await CacheService.Instance.GetObjectAsync<MyAppsByCategoryFrontListResponsePcl>(cacheKey, nameof(GetAppsList));

            if (cachedResponse is not null)
            {
                return cachedResponse;
            }
        }

        MyAppsByCategoryFrontListResponsePcl response = await WebApiHttpClient.Instance.GetAsync<MyAppsByCategoryFrontListResponsePcl>("/MyApps/List", ct);

        // Only successful responses are cached, but an unsuccessful one is still returned so the
        // caller sees it.
        if (response?.Success == true)
        {
            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.Hour, nameof(GetAppsList));
        }

        return response;
    }

    private async Task<MyAppsFrontListResponsePcl> GetAllAppsList(CancellationToken ct, bool forceRefresh)
    {
        string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "ListAll");

        if (!forceRefresh)
        {
            await _pendingReset;
            MyAppsFrontListResponsePcl cachedResponse = await CacheService.Instance.GetObjectAsync<MyAppsFrontListResponsePcl>(cacheKey, nameof(GetAllAppsList));

            if (cachedResponse is not null)
            {
                return cachedResponse;
            }
        }

        MyAppsFrontListResponsePcl response = await WebApiHttpClient.Instance.GetAsync<MyAppsFrontListResponsePcl>("/MyApps/ListAll", ct);

        if (response?.Success == true)
        {
            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.Hour, nameof(GetAllAppsList));
        }

        return response;
    }


    public async Task<ControllerResponsePcl> RemoveFavoriteApp(Guid appId)
    {
        // Neither favorite call clears the cached lists, and unlike UpdateAppLaunched, exceptions
        // from the client reach the caller.
        return await WebApiHttpClient.Instance.DeleteAsync<ControllerResponsePcl>($"/MyApps/{appId}/Favorite");
    }

    public async Task<ControllerResponsePcl> AddFavoriteApp(Guid appId)
    {
        return await WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>($"/MyApps/{appId}/Favorite");
    }

    public void ResetCacheKeys()
    {
        // The task is not awaited here; it is kept so that later list reads can wait on it. A
        // second call replaces the stored task without waiting for the first.
        _pendingReset = ClearListCacheKeysAsync();
    }

    private async Task ClearListCacheKeysAsync()
    {
        try
        {
            // These keys must match the ones built in GetAppsList and GetAllAppsList; the
            // ListRecent key is not cleared.
            string _appListCacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "List");
            await CacheService.Instance.ClearCacheAsync(_appListCacheKey);
            string _appListAllCacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "ListAll");
            await CacheService.Instance.ClearCacheAsync(_appListAllCacheKey);
        }
        catch (System.Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }


    public async Task<FavoritesMyAppsFrontListResponsePcl> GetRecents(CancellationToken ct, bool forceRefresh)
    {
        string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "ListRecent");

        if (!forceRefresh)
        {
            // Unlike the other two lists, this read does not wait on _pendingReset, which never
            // touches this key.
            FavoritesMyAppsFrontListResponsePcl cachedResponse = await CacheService.Instance.GetObjectAsync<FavoritesMyAppsFrontListResponsePcl>(cacheKey, nameof(GetRecents));

            if (cachedResponse is not null)
            {
                return cachedResponse;
            }
        }

        FavoritesMyAppsFrontListResponsePcl response = await WebApiHttpClient.Instance.GetAsync<FavoritesMyAppsFrontListResponsePcl>("/MyApps/Recent", ct);

        if (response?.Success == true)
        {
            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.Hour, nameof(GetRecents));
        }

        return response;
    }
    
    public async Task<ControllerResponsePcl> UpdateAppLaunched(Guid appId)
    {
        try
        {
            // Failures here are logged and turned into a null result, so a failed click report
            // does not interrupt the caller.
            return await WebApiHttpClient.Instance.PutAsync<ControllerResponsePcl>($"/MyApps/{appId}/Click");
        }
        catch (System.Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
            return null;
        }
        
    }
#region Search

    public async Task<List<MyAppsAppViewModel>> ListSearchAllApps(CancellationToken ct, string searchTerm)
    {
        // An empty or null term returns the full list, which may come from the cache; a
        // whitespace-only term still goes to the search endpoint.
        if (string.IsNullOrEmpty(searchTerm))
        {
            return await ListAllApps(ct);
        }
        MyAppsFrontListResponsePcl response = await GetSearchAppsList(ct, searchTerm);

        if (response?.AppList == null)
        {
            return new List<MyAppsAppViewModel>();
        }

        return response.AppList.ToViewModels().ToList();
    }

    private async Task<MyAppsFrontListResponsePcl> GetSearchAppsList(CancellationToken ct, string searchTerm)
    {
        // The term is passed to the client as a named term parameter, and search results are never
        // cached.
        List<KeyValuePair<string, string>> _parameters = new()
        {
            new KeyValuePair<string, string>("term", searchTerm)
        };
        return await WebApiHttpClient.Instance.GetAsync<MyAppsFrontListResponsePcl>("/MyApps/Search", ct, _parameters);
    }

#endregion
}
