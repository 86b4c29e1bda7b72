/*
 * Reads and updates the user's toast preferences through the /ToastPreference API. It keeps a
 * week-long cache of the full list and of each single preference by type. List and Get read the
 * cache first unless forceRefresh is set, and store any non-null API result. Update and
 * UpdateMailPreference send a PUT in the background, and once the server reports success they
 * clear the cache entries that may now be out of date, so later reads go back to the API.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.ToastPreference;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ToastPreference;
using Eltaria.DataObject.ToastPreference;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Notifications;

internal class ToastPreferenceService : ServiceBase
{
    private static ToastPreferenceService _instance;
    private static readonly object Instancelock = new object();
    /// <summary>
    /// Root of every cache key here. Update rebuilds the Get keys from it, so it has to match the
    /// root used in Get.
    /// </summary>
    private const string RootCacheKey = "ToatPreference";

    public static ToastPreferenceService Instance
    {
        get
        {
            if (_instance != null) return _instance;
            lock (Instancelock)
            {
                if (_instance == null)
                {
                    _instance = new ToastPreferenceService();
                }
            }
            return _instance;
        }
    }

    public async Task<ToastPreferenceListResponsePcl> List(CancellationToken ct, bool forceRefresh = false)
    {
        if (!forceRefresh)
        {
            // forceRefresh skips only this read, and the API result is still cached below.
            ToastPreferenceListResponsePcl cachedValue = await CacheService.Instance.GetObjectAsync<ToastPreferenceListResponsePcl>(this.ListKey, "List");
            if (cachedValue != null)
            {
                return cachedValue;
            }
        }

        ToastPreferenceListResponsePcl list = await WebApiHttpClient.Instance.GetAsync<ToastPreferenceListResponsePcl>("/ToastPreference", ct);
        // A null response is returned as is and nothing is cached.
        if (list == null)
        {
            return null;
        }

        await CacheService.Instance.StoreObjectAsync(list, this.ListKey, CacheDurationInMn.Week, "List");
        return list;
    }

    /// <summary>
    /// Instance field computed once when the service is created. List stores under it and both
    /// update methods clear it, so all three must keep using this same key.
    /// </summary>
    private readonly string ListKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "List");

    public async Task<ToastPreferenceSdo> Get(CancellationToken ct, ToastPreferenceTypeSdo type, bool forceRefresh = false)
    {
        // One cache entry per preference type, keyed by the enum value's name.
        string cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "Get", type.ToString());
        if (!forceRefresh)
        {
            ToastPreferenceSdo cachedValue = await CacheService.Instance.GetObjectAsync<ToastPreferenceSdo>(cacheKey, "Get");
            if (cachedValue != null)
            {
                return cachedValue;
            }
        }

        // The enum value's name also becomes the last path segment of the request.
        ToastPreferenceSdo toastPreference = await WebApiHttpClient.Instance.GetAsync<ToastPreferenceSdo>($"/ToastPreference/{type}", ct);
        if (toastPreference == null)
        {
            return null;
        }

        await CacheService.Instance.StoreObjectAsync(toastPreference, cacheKey, CacheDurationInMn.Week, "Get");
        return toastPreference;
    }

    /// <summary>
    /// Returns at once and runs the PUT on the thread pool, so the caller never learns whether it
    /// succeeded. On success, the list cache and the entries cached by Get are cleared.
    /// </summary>
    public void Update(ToastPreferenceUpdateRequest request)
    {
        Task.Run(async () =>
        {
            ControllerResponsePcl response= await WebApiHttpClient.Instance.PutAsync<ControllerResponsePcl>("/ToastPreference",request);
            // Caches are cleared only after a successful response, so a failed update leaves
            // cached values in place.
            if (response.Success)
            {
                await CacheService.Instance.ClearCacheAsync(ListKey);
                // Clears the Get entry for every value of the enum, so any type Get may have
                // cached is dropped, whichever ones the update touched.
                foreach (ToastPreferenceTypeSdo type in Enum.GetValues(typeof(ToastPreferenceTypeSdo)))
                {
                    await CacheService.Instance.ClearCacheAsync(CacheService.Instance.ComputeCacheKey(RootCacheKey, "Get", type.ToString()));
                }
            }
        }).ConfigureAwait(false);
    }
    
    /// <summary>
    /// Same PUT flow as Update, but against the mail preference endpoint. Only the list cache is
    /// cleared, since the entries cached by Get hold no mail preference.
    /// </summary>
    public void UpdateMailPreference(MailPreferenceUpdateRequest request)
    {
        Task.Run(async () =>
        {
            ControllerResponsePcl response= await WebApiHttpClient.Instance.PutAsync<ControllerResponsePcl>("/ToastPreference/UpdateMailPreference",request);
            if (response.Success)
            {
                await CacheService.Instance.ClearCacheAsync(ListKey);
            }
        }).ConfigureAwait(false);
    }
}
