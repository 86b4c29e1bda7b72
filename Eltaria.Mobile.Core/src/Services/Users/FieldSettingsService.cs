/*
 * Fetches the current user's privacy field settings from the web API and serves a cached copy
 * unless a refresh is forced. The cache key is built from a fixed root, a context name and the
 * given Guid, so each Guid has its own entry. The request path itself is fixed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.WebAPI.ApiRequests.UserProfile;
using Eltaria.DataObject.WebAPI.ApiResponses.UserProfile;
using Eltaria.Mobile.Common.Models.Api;
using Eltaria.Mobile.Common.Models.MessagePack.Users;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Client.Clients;

namespace Eltaria.Mobile.Core.Services.Users;


public class FieldSettingsService : ServiceBase
{
    private const string RootCacheKey = "User";
    private const string PrivacyFieldSettingsCacheKey = "PrivacyFieldSettingsContext";
    
    /// <summary>
    /// Lock object for the double-checked creation of the shared instance below.
    /// </summary>
    static readonly object Instancelock = new();
    private static FieldSettingsService _instance;
    
    public static FieldSettingsService Instance
    {
        get
        {
            // The outer check skips locking once the instance exists. The inner check stops two
            // threads that both saw null from each creating one.
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new FieldSettingsService();
                    }
                }
            }
            return _instance;
        }
    }

    public async Task<GetFieldSettingsResponse> GetUserPrivacyFieldSettings(Guid CopId, CancellationToken ct, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, PrivacyFieldSettingsCacheKey, CopId.ToString());

        if (!forceRefresh)
        {
            // A null result means there is no usable cached entry, so the call falls through to
            // the network.
            var cachedResp = await CacheService.Instance.GetObjectAsync<GetFieldSettingsResponse>(cacheKey, nameof(GetUserPrivacyFieldSettings));

            if (cachedResp != null)
            {
                return cachedResp;
            }
        }

        var resp = await WebApiHttpClient.Instance.GetAsync<GetFieldSettingsResponse>("Users/FieldSettings", ct);

        // Stores the fetched response under the same key for the MidDay duration, so later
        // non-forced calls for this Guid are served from the cache.
        if (!string.IsNullOrEmpty(cacheKey))
            await CacheService.Instance.StoreObjectAsync(resp, cacheKey, CacheDurationInMn.MidDay, nameof(GetUserPrivacyFieldSettings), false);
        
        return resp;
    }
}
