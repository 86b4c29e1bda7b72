/*
 * Reads the admin members list, its available filters and its sorting criteria from the web API,
 * caching each response under keys built from one root key. Each read computes its key, records it
 * in CacheKeysList, and returns the cached object unless forceRefresh is set or nothing is cached.
 * Otherwise it calls the API and stores the response for the MidDay duration, but only when
 * Success is true. The two toggle actions clear every recorded key and every entry matching the
 * root key before posting, so the next read goes back to the server. Instance gives a lazily
 * created shared object, but the constructor is public too.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Cache;
namespace Eltaria.Mobile.Core.Services.Members;

internal class AdminMembersDirectoryService
{

    #region Variables

    #region Keys
    /// <summary>
    /// Prefix for every key this class builds, and the text ClearCache matches on to drop older
    /// entries.
    /// </summary>
    private const string RootCacheKey = "AdminMembersDirectory";
    #endregion

    #region Singleton
    // ReSharper disable once InconsistentNaming
    private static readonly object Instancelock = new object();
    private static AdminMembersDirectoryService _instance;

    #endregion

    #endregion
    #region Properties
    /// <summary>
    /// Holds each cache key the reads have computed on this instance; the Contains checks keep each
    /// key in it at most once. ClearCache walks it.
    /// </summary>
    public List<string> CacheKeysList { get; set; }
    #endregion
    #region Initializers

    /// <summary>
    /// Return AdminMembersDirectoryService instance created.
    /// </summary>
    public static AdminMembersDirectoryService Instance
    {
        get
        {
            if (_instance == null)
                lock (Instancelock)
                {
                    if (_instance == null)
                        _instance = new AdminMembersDirectoryService();
                }

            return _instance;
        }
    }

    public AdminMembersDirectoryService()
    {
        // Starts empty: ClearCache also clears, by the root key, what earlier sessions stored.
        CacheKeysList = new List<string>();
    }

    #endregion

    #region Methods
    #region Public
    public async Task<MembersListResponse> MembersList(CancellationToken ct, MembersListRequest request, bool forceRefresh = false)
    {
        // The key suffix joins each query pair's key and value in the order AsQueryParameters
        // yields them, with no separator: pairs ("page","2") and ("size","20") give "page2size20".
        // Requests with different filters or pages therefore get separate cache entries.
        var complementKey = string.Empty;

        var queryParam = request.AsQueryParameters();
        foreach (var query in queryParam)
        {
            complementKey += query.Key + query.Value;
        }

        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, complementKey);
        if (!CacheKeysList.Contains(cacheKey))
            CacheKeysList.Add(cacheKey);

        // forceRefresh only skips the cache read; a successful fresh result is still stored below,
        // replacing the old entry.
        if (!forceRefresh)
        {
            var response = await CacheService.Instance.GetObjectAsync<MembersListResponse>(cacheKey, nameof(MembersList));
            if (response != null)
                return response;
        }

        // The query pairs are built a second time here, from the same request, to send as the HTTP
        // query.
        var parameters = request.AsQueryParameters();

        var result = await WebApiHttpClient.Instance.GetAsync<MembersListResponse>("/AdminMembersDirectory", ct, parameters);

        // A failed response is returned to the caller without being cached, so the next read calls
        // the API again.
        if (result.Success)
            await CacheService.Instance.StoreObjectAsync(result, cacheKey, CacheDurationInMn.MidDay, "MembersList");

        return result;
    }

    public async Task<AvailableMembersFiltersResponse> FiltersList(CancellationToken ct, bool forceRefresh = false)
    {
        // This key depends only on the method name, so there is a single cached filters list no
        // matter what the caller asks.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(FiltersList));
        if (!CacheKeysList.Contains(cacheKey))
            CacheKeysList.Add(cacheKey);

        if (!forceRefresh)
        {
            var response = await CacheService.Instance.GetObjectAsync<AvailableMembersFiltersResponse>(cacheKey, nameof(FiltersList));
            if (response != null)
                return response;
        }

        var result = await WebApiHttpClient.Instance.GetAsync<AvailableMembersFiltersResponse>("/AdminMembersDirectory/AvailableFilters", ct);

        if (result.Success)
            await CacheService.Instance.StoreObjectAsync(result, cacheKey, CacheDurationInMn.MidDay, nameof(FiltersList));

        return result;
    }

    public async Task<AvailableSortingCriteriasResponse> SortingCriteriasList(CancellationToken ct, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(SortingCriteriasList));
        if (!CacheKeysList.Contains(cacheKey))
            CacheKeysList.Add(cacheKey);

        if (!forceRefresh)
        {
            var response = await CacheService.Instance.GetObjectAsync<AvailableSortingCriteriasResponse>(cacheKey, nameof(SortingCriteriasList));
            if (response != null)
                return response;
        }
        
        var result = await WebApiHttpClient.Instance.GetAsync<AvailableSortingCriteriasResponse>("/AdminMembersDirectory/AvailableSortingCriterias", ct);

        if (result.Success)
            await CacheService.Instance.StoreObjectAsync(result, cacheKey, CacheDurationInMn.MidDay, nameof(SortingCriteriasList));

        return result;
    }

    public async Task<ToggleUserActivationResponse> ToggleUserActivation(Guid usrId)
    {
        // The cache is cleared before the post, so it is emptied even when the toggle call fails.
        await ClearCache();
        var result = await WebApiHttpClient.Instance.PostAsync<ToggleUserActivationResponse>($"/AdminMembersDirectory/{usrId}/ToggleUserActivation");

        return result;
    }

    public async Task<ToggleUserAdminRightsReponse> ToggleUserAdminRights(Guid usrId)
    {
        await ClearCache();
        var result = await WebApiHttpClient.Instance.PostAsync<ToggleUserAdminRightsReponse>($"/AdminMembersDirectory/{usrId}/ToggleUserAdminRights");

        return result;
    }
    #endregion

    #region Private
    /// <summary>
    /// Clears the keys requested through this instance, then every entry under the root key,
    /// those stored before a restart among them. The list itself is not emptied, so keys stay
    /// recorded after clearing.
    /// </summary>
    private async Task ClearCache()
    {
        foreach (var couponKeys in CacheKeysList.ToList())
            await CacheService.Instance.ClearCacheAsync(couponKeys);
        await CacheService.Instance.ClearCacheThatContainsKeys(new List<string> { RootCacheKey });
    }
    #endregion

    #endregion
}
