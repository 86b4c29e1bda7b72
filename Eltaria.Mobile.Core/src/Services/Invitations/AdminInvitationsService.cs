/*
 * Wraps the admin invitation endpoints of the web API with a read-through cache. GetAllListAsync,
 * GetInvitationSettings and GetFiltersAsync build a key under the AdminInvitations root and return
 * a cached copy unless forceRefresh is set. On a miss they call the API and store only successful,
 * non-empty results for CacheDurationInMn.MidDay. Each list key is recorded in CacheKeysList, and
 * every write call (invite, cancel reminders, resend) first clears those recorded keys so the next
 * list read goes back to the server. The settings and filter keys are never recorded, so writes
 * leave them cached.
 */
using System.Linq;
using Renlaro.ZalreTix.WebAPI.Entities.PCL;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Invitation;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Invitation;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Extensions.Invitations;
using Eltaria.Mobile.Client.Products;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Invitations;

internal class AdminInvitationsService : ServiceBase
{
    private static readonly object Instancelock = new object();
    private const string RootCacheKey = "AdminInvitations";
    private static AdminInvitationsService? _instance;

    /// <summary>
    /// Lazily creates one shared instance. The unlocked check skips the lock once it is set, and
    /// the second check inside the lock stops two threads that both saw null from each building
    /// one.
    /// </summary>
    public static AdminInvitationsService Instance
    {
       get {
             if (_instance != null) return _instance;
             lock (Instancelock) {
                if (_instance == null) _instance = new AdminInvitationsService();
             }
            return _instance;
        }
    }

    public AdminInvitationsService()
    {
        CacheKeysList = new List<string>();
    }

    /// <summary>
    /// Holds only the list keys added through this object since it was constructed. Nothing stores
    /// the list itself, so ClearCache cannot reach keys cached before this instance existed.
    /// </summary>
    public List<string> CacheKeysList { get; set; }

    /// <summary>
    /// Clears the recorded list caches before posting, so they are dropped even if the post then
    /// fails. RootCacheKey also serves as the endpoint path here.
    /// </summary>
    public async Task<ControllerResponsePcl> InvitUserAsync(string email)
    {
        await ClearCache();
        var request = new InvitationMemberPostPcl { Email = email };
        return await WebApiHttpClient.Instance
            .PostAsync<ControllerResponsePcl>(RootCacheKey, request);
    }
    
    public async Task<InvitationListResponse?> GetAllListAsync(CancellationToken ct,
        InvitationListRequest request, bool forceRefresh = false)
    {
        // Concatenates each query pair as key then value with no separator. For example, pairs
        // (page, 2) and (size, 20) give "page2size20", so each distinct filter and page
        // combination gets its own cache key.
        var cacheKeyRequestParams = string.Empty;
        foreach (var pair in request?.AsQueryParameters()!)
            cacheKeyRequestParams += pair.Key + pair.Value;

        var cacheKey = CacheService.Instance.ComputeCacheKey(
            RootCacheKey,
            cacheKeyRequestParams);

        // Records the key even when the answer will come from cache, so a later write call can
        // still clear it.
        if (CacheKeysList != null && !CacheKeysList.Contains(cacheKey))
            CacheKeysList.Add(cacheKey);

        if (!forceRefresh)
        {
            var cached = await CacheService.Instance
                .GetObjectAsync<InvitationListResponse>(cacheKey, nameof(GetAllListAsync));
            if (cached != null)
                return cached;
        }

        var queryParams = request?.AsQueryParameters();
        var response = await WebApiHttpClient.Instance
            .GetAsync<InvitationListResponse>(RootCacheKey, ct, queryParams);
        // A null, failed or empty-list response is returned as null and not cached, so an empty
        // result is fetched again on every call.
        if (response == null || !response.Success || !response.PaginatedList.Any()) return null;
        await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.MidDay,
            nameof(GetAllListAsync));

        return response;
    }
    public async Task<ControllerResponsePcl>  CancelReminders(Guid invitationId)
    {
        await ClearCache();
        return await WebApiHttpClient.Instance
            .PostAsync<ControllerResponsePcl>($"AdminInvitations/{invitationId}/CancelReminders");
    }
    public async Task<ControllerResponsePcl>  ResendInvitation(Guid invitationId)
    {
        await ClearCache();
        return await WebApiHttpClient.Instance
            .PostAsync<ControllerResponsePcl>($"AdminInvitations/{invitationId}/Resend");
    }
    
    public async Task<InvitationSettingsResponse> GetInvitationSettings(CancellationToken ct, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetInvitationSettings));
        if (!forceRefresh)
        {
            var cached = await CacheService.Instance
                .GetObjectAsync<InvitationSettingsResponse>(cacheKey, nameof(GetInvitationSettings));
            if (cached != null)
                return cached;
        }
        
        var response =
            await WebApiHttpClient.Instance
                .GetAsync<InvitationSettingsResponse>($"AdminInvitations/Settings", ct);
        // Returns null when the call fails or carries no Settings; only complete settings are
        // stored.
        if (response == null || !response.Success || response.Settings == null) return null;
        await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.MidDay,
            nameof(GetInvitationSettings));

        return response;
    }
    
    public async Task<AvailableInvitationsFiltersResponse?> GetFiltersAsync(
        CancellationToken ct, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetFiltersAsync));

        if (!forceRefresh)
        {
            var cached = await CacheService.Instance
                .GetObjectAsync<AvailableInvitationsFiltersResponse>(cacheKey, nameof(GetFiltersAsync));
            if (cached != null)
                return cached;
        }

        var response = await WebApiHttpClient.Instance
            .GetAsync<AvailableInvitationsFiltersResponse>("AdminInvitations/AvailableFilters", ct);
        if (response == null || !response.Success || !response.AvailableFilters.Any()) return null;
        await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.MidDay,
            nameof(GetFiltersAsync));

        return response;
    }

    private async Task ClearCache()
    {
        // Iterates over a copy, so a list read that records a new key during one of the awaits
        // does not change the collection being enumerated.
        foreach (var cacheKey in CacheKeysList.ToList())
            await CacheService.Instance.ClearCacheAsync(cacheKey);
    }
}
