/*
 * Fetches kudos data from the web API. The two assignable-kudos lists and kudo details are cached
 * under the KudosService root for CacheDurationInMn.Hour, while user search and giving kudos
 * always go straight to the server. Each cached read computes its key and returns a cached copy
 * unless forceRefresh is set. Otherwise it calls the API and stores the response only when Success
 * is true; a null or unsuccessful response is handed back as is and never cached. No method here
 * clears these entries, so GiveKudos leaves the cached lists and details as they were.
 */
using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.WebAPI.ApiResponses.Kudos;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Core.Services.Cache;
using Renlaro.ZalreTix.WebAPI.Entities.PCL;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Kudos;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.Mobile.Core.Services.Kudos;

internal class KudosService
{
    private static readonly object Instancelock = new object();
    private const string RootCacheKey = "KudosService";
    private static KudosService? _instance;

    /// <summary>
    /// Double-checked lazy creation: the lock is only taken while no instance exists yet.
    /// </summary>
    public static KudosService Instance
    {
       get {
             if (_instance != null) return _instance;
             lock (Instancelock) {
                if (_instance == null) _instance = new KudosService();
             }
            return _instance;
        }
    }
    
    public async Task<AssignableKudosListResponsePcl> ListAssignableKudosToUser(CancellationToken ct, Guid userId, 
            bool forceRefresh = false)
    {
        // The user id is part of the key, so each target user has a separate cached list and one
        // user's list is never served for another.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(ListAssignableKudosToUser),
            userId.ToString());
        if (!forceRefresh)
        {
            var cached = await CacheService.Instance
                .GetObjectAsync<AssignableKudosListResponsePcl>(cacheKey, nameof(ListAssignableKudosToUser));
            if (cached != null)
                return cached;
        }

        var response =  
            await WebApiHttpClient.Instance
                .GetAsync<AssignableKudosListResponsePcl>(
                    $"Kudos/Users/{userId}/Assignable", ct);
        if (response?.Success ?? false)
            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.Hour,
                nameof(ListAssignableKudosToUser));
        return response;
    }

    public async Task<AssignableKudosListResponsePcl> ListAssignableKudos(CancellationToken ct, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(ListAssignableKudos));
        if (!forceRefresh)
        {
            var cached = await CacheService.Instance
                .GetObjectAsync<AssignableKudosListResponsePcl>(cacheKey, nameof(ListAssignableKudos));
            if (cached != null)
                return cached;
        }

        var response =  
            await WebApiHttpClient.Instance
                .GetAsync<AssignableKudosListResponsePcl>(
                    "Kudos/Assignable", ct);
        if (response?.Success ?? false)
            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.Hour,
                nameof(ListAssignableKudos));
        return response;
    }
    
    public async Task<UserKudosDetailResponsePcl> GetKudoDetail(string kudoId, CancellationToken ct, bool forceRefresh = false)
    {
        // The key uses the literal "GetKudoDetails" plus the kudo id, so each kudo is cached
        // separately. The cache calls below are labelled with nameof(GetKudoDetail).
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetKudoDetails", kudoId);
        if (!forceRefresh)
        {
            var cached = await CacheService.Instance
                .GetObjectAsync<UserKudosDetailResponsePcl>(cacheKey, nameof(GetKudoDetail));
            if (cached != null)
                return cached;
        }
        var response =
            await WebApiHttpClient.Instance.GetAsync<UserKudosDetailResponsePcl>($"UserKudosAttribution/{kudoId}", ct);
        if (response?.Success ?? false)
            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.Hour,
                nameof(GetKudoDetail));

        // Returns whatever the client gave, including null or an unsuccessful response.
        return response!;
    }
    
    public async Task<SearchUsersForKudosResponsePcl> SearchUsersForKudos(CancellationToken ct, Guid kudoId, string searchTerm)
    {
        // Results are not cached; each call sends the term as the searchTerm query parameter.
        var queryParams = new List<KeyValuePair<string, string>>
        {
            new("searchTerm", searchTerm)
        };

        return await WebApiHttpClient.Instance
            .GetAsync<SearchUsersForKudosResponsePcl>($"Kudos/{kudoId}/AssignableUsers", ct,
                queryParams);
    }
    
    public async Task<ControllerResponsePcl> GiveKudos(Guid kudoId, GiveKudosRequestPcl request)
    {
        return await WebApiHttpClient.Instance
            .PostAsync<ControllerResponsePcl>($"Kudos/{kudoId}/Give", request);
    }
}
