/*
 * Reads the members list, the directory field settings, the available filters and the sorting
 * criteria, each through a read-through cache with the MidDay duration. Keys are never recorded or
 * cleared here, so entries are only replaced by a forced refresh. MembersList and
 * GetMemberDirectoryFieldSettings catch any exception, log it through AppLogger and return null.
 * FiltersList and SortingCriteriasList let exceptions reach the caller. Only successful responses
 * are stored.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User;
using Eltaria.DataObject.WebAPI.ApiResponses.AdminMember;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Members;

internal class MembersDirectoryService
{

    #region Variables

    #region Keys
    /// <summary>
    /// Resolves to "MembersDirectoryService", the prefix for every key this class builds.
    /// </summary>
    private const string RootCacheKey = nameof(MembersDirectoryService);
    #endregion

    #region Singleton
    // ReSharper disable once InconsistentNaming
    private static readonly object Instancelock = new object();
    private static MembersDirectoryService _instance;
    #endregion

    #endregion

    #region Initializers

    /// <summary>
    /// Return MembersDirectoryService instance created.
    /// </summary>
    public static MembersDirectoryService Instance
    {
        get
        {
            if (_instance == null)
                lock (Instancelock)
                {
                    if (_instance == null)
                        _instance = new MembersDirectoryService();
                }

            return _instance;
        }
    }
    #endregion

    #region Methods
    #region Public
    public async Task<MembersListResponse> MembersList(CancellationToken ct, MembersListRequest request, bool forceRefresh = false)
    {
        try
        {
            // A null request returns null without touching the cache or the API, so callers must
            // handle null.
            if (request == null) return null;

            //construit la cl de cache pour le membres
            var complementKey = string.Empty;
            var queryParameters = request.AsQueryParameters();
            foreach (var query in queryParameters)
            {
                complementKey += query.Key + query.Value;
            }

            // Unlike the admin version, the method name is part of the key: root, "MembersList"
            // and a suffix such as "page2size20" built from the query pairs above.
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(MembersList), complementKey);

            if (!forceRefresh)
            {
                var response = await CacheService.Instance.GetObjectAsync<MembersListResponse>(cacheKey, nameof(MembersList));
                if (response != null)
                    return response;
            }

            // Reuses the pairs that built the key, so the cached entry always matches the query
            // actually sent.
            var result = await WebApiHttpClient.Instance.GetAsync<MembersListResponse>("/MembersDirectory", ct, queryParameters);

            // A null result is neither cached nor dereferenced; the caller gets it back as null.
            if (result?.Success ?? false)
                await CacheService.Instance.StoreObjectAsync(result, cacheKey, CacheDurationInMn.MidDay, nameof(MembersList));

            return result;
        }
        catch (Exception e)
        {
            // This also catches cancellation through ct, which then reaches the caller as a logged
            // null, not as an exception.
            AppLogger.Instance.TrackException(e);
            return null;
        }
    }

    public async Task<GetAdminMemberDirectoryFieldSettingsResponse> GetMemberDirectoryFieldSettings(CancellationToken ct
        , bool forceRefresh = false)
    {
        try
        {
            // Fixed key, so there is one cached copy of the field settings.
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "FieldSettings");
            if (!forceRefresh)
            {
                var response = await CacheService.Instance.GetObjectAsync<GetAdminMemberDirectoryFieldSettingsResponse>(cacheKey, nameof(GetMemberDirectoryFieldSettings));
                if (response != null)
                    return response;
            }

            var result = await WebApiHttpClient.Instance.GetAsync<GetAdminMemberDirectoryFieldSettingsResponse>("MembersDirectory/FieldSettings", ct);
            if (result.Success)
                await CacheService.Instance.StoreObjectAsync(result, cacheKey, CacheDurationInMn.MidDay, nameof(GetMemberDirectoryFieldSettings));

            return result;
        }
        catch (Exception e)
        {
            AppLogger.Instance.TrackException(e);
            return null;
        }
    }

    /// <summary>
    /// There is no try/catch here: API or cache exceptions propagate to the caller.
    /// </summary>
    public async Task<AvailableMembersFiltersResponse> FiltersList(CancellationToken ct, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(FiltersList));

        if (!forceRefresh)
        {
            var response = await CacheService.Instance.GetObjectAsync<AvailableMembersFiltersResponse>(cacheKey, nameof(FiltersList));
            if (response != null)
                return response;
        }

        var serverResponse = await WebApiHttpClient.Instance.GetAsync<AvailableMembersFiltersResponse>("/MembersDirectory/AvailableFilters", ct);

        if (serverResponse.Success)
            await CacheService.Instance.StoreObjectAsync(serverResponse, cacheKey, CacheDurationInMn.MidDay, nameof(FiltersList));

        return serverResponse;
    }

    public async Task<AvailableSortingCriteriasResponse> SortingCriteriasList(CancellationToken ct, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(SortingCriteriasList));

        if (!forceRefresh)
        {
            var response = await CacheService.Instance.GetObjectAsync<AvailableSortingCriteriasResponse>(cacheKey, nameof(SortingCriteriasList));
            if (response != null)
                return response;
        }

        var result = await WebApiHttpClient.Instance.GetAsync<AvailableSortingCriteriasResponse>("/MembersDirectory/AvailableSortingCriterias", ct);

        // A null result is returned uncached, unlike FiltersList, which reads Success without a
        // null check.
        if (result != null && result.Success)
            await CacheService.Instance.StoreObjectAsync(result, cacheKey, CacheDurationInMn.MidDay, nameof(SortingCriteriasList));

        return result;
    }


    #endregion

    #region Private

    #endregion

    #endregion

}
