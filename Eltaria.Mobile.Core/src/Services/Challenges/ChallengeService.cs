/*
 * Fetches challenge lists, challenge details and a user's challenge rank from the web API, keeping
 * each answer in the shared cache. Every read follows the same cache-first pattern: compute a key
 * under the "Challenge" root, return the cached object unless forceRefresh is set, otherwise call
 * the API and store any non-null response. The two Update methods write to the same keys that the
 * current and upcoming reads use, so callers can seed those entries with a list they already hold.
 * Joining a challenge is the only call that skips the cache.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Challenge;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Challenge;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Extensions.Challenge;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Challenges;

public class ChallengeService
    : ServiceBase
{
    #region Singleton

    /// <summary>
    /// Created on the first read of Instance and then reused for the life of the process.
    /// </summary>
    private static ChallengeService _instance;
    private static readonly object Instancelock = new();

    #endregion

    private const string RootCacheKey = "Challenge";
    private const string CurrentChallengesKey = "GetCurrentChallenges";
    private const string UpcomingChallengesKey = "GetUpcomingChallenges";

    /// <summary>
    /// Double-checked locking: the outer null test avoids taking the lock once the instance exists,
    /// and the inner test stops two threads that both passed the outer test from each creating one.
    /// </summary>
    public static ChallengeService Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new();
                    }
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// Cache-first read of the current challenges; the cached entry lasts CacheDurationInMn.Hour.
    /// </summary>
    public async Task<UserChallengeListResponse> GetCurrentChallenges(CancellationToken ct, UserChallengeListRequest request, bool forceRefresh = false)
    {
        // The key has no part taken from request, so while an entry exists it is returned whatever
        // query parameters the caller passes.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, CurrentChallengesKey);

        // forceRefresh only skips the read; the fresh response still overwrites the cache below.
        if (!forceRefresh)
        {
            var cacheResponse = await CacheService.Instance.GetObjectAsync<UserChallengeListResponse>(cacheKey, CurrentChallengesKey);
            if (cacheResponse != null)
            {
                return cacheResponse;
            }
        }

        var response = await WebApiHttpClient.Instance.GetAsync<UserChallengeListResponse>($"/challenges/current", ct, request.AsQueryParameters());

        // A null response is handed back to the caller but not cached, so the next call goes to
        // the network again.
        if (response != null)
        {
            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.Hour, CurrentChallengesKey);
        }

        return response;
    }

    /// <summary>
    /// Writes a caller-supplied list under the key GetCurrentChallenges reads, so its next
    /// non-forced call returns this list until the entry expires. A null list is ignored, which
    /// leaves any existing entry in place.
    /// </summary>
    public async Task UpdateCurrentChallengesCache(UserChallengeListResponse userChallengeListResponse)
    {
        if (userChallengeListResponse == null)
        {
            return;
        }

        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, CurrentChallengesKey);
        await CacheService.Instance.StoreObjectAsync(userChallengeListResponse, cacheKey, CacheDurationInMn.Hour, nameof(UpdateCurrentChallengesCache));
    }

    /// <summary>
    /// Counterpart of UpdateCurrentChallengesCache for the key GetUpcomingChallenges reads.
    /// </summary>
    public async Task UpdateUpcomingChallengesCache(UserChallengeListResponse userChallengeListResponse)
    {
        if (userChallengeListResponse == null)
        {
            return;
        }

        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, UpcomingChallengesKey);
        await CacheService.Instance.StoreObjectAsync(userChallengeListResponse, cacheKey, CacheDurationInMn.Hour, nameof(UpdateUpcomingChallengesCache));
    }

    public async Task<UserChallengeListResponse> GetUpcomingChallenges(CancellationToken ct, UserChallengeListRequest request, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, UpcomingChallengesKey);

        if (!forceRefresh)
        {
            var cacheResponse = await CacheService.Instance.GetObjectAsync<UserChallengeListResponse>(cacheKey, UpcomingChallengesKey);
            if (cacheResponse != null)
            {
                return cacheResponse;
            }
        }

        var response = await WebApiHttpClient.Instance.GetAsync<UserChallengeListResponse>($"/challenges/upcoming", ct, request.AsQueryParameters());

        if (response != null)
        {
            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.Hour, UpcomingChallengesKey);
        }

        return response;
    }

    /// <summary>
    /// Same pattern as the other list reads, but the key part is the method name, and no Update
    /// method writes this entry.
    /// </summary>
    public async Task<UserChallengeListResponse> GetEndedChallenges(CancellationToken ct, UserChallengeListRequest request, bool forceRefresh = false)
    {
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetEndedChallenges));

        if (!forceRefresh)
        {
            var cacheResponse = await CacheService.Instance.GetObjectAsync<UserChallengeListResponse>(cacheKey, nameof(GetEndedChallenges));
            if (cacheResponse != null)
            {
                return cacheResponse;
            }
        }

        var response = await WebApiHttpClient.Instance.GetAsync<UserChallengeListResponse>("/challenges/ended", ct, request.AsQueryParameters());

        if (response != null)
        {
            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.Hour, nameof(GetEndedChallenges));
        }

        return response;
    }

    public async Task<GetChallengeDetailResponse> GetDetail(Guid challengeId, CancellationToken ct, bool forceRefresh = false)
    {
        // The challenge id is part of the key, so each challenge gets its own entry and a refresh
        // of one leaves the others cached.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetDetail), challengeId.ToString());

        if (!forceRefresh)
        {
            var cacheResponse = await CacheService.Instance.GetObjectAsync<GetChallengeDetailResponse>(cacheKey, nameof(GetDetail));
            if (cacheResponse != null)
            {
                return cacheResponse;
            }
        }

        var response = await WebApiHttpClient.Instance.GetAsync<GetChallengeDetailResponse>($"/challenges/{challengeId}", ct);

        if (response != null)
        {
            // Stored with CacheDurationInMn.One instead of the Hour used for the lists.
            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.One, nameof(GetDetail));
        }

        return response;
    }

    /// <summary>
    /// Posts an empty object as the body and takes no cancellation token. The cached detail and
    /// rank for the challenge are left as they are, so a caller that needs the post-join state
    /// should pass forceRefresh to GetDetail or GetRank.
    /// </summary>
    public async Task<ControllerResponsePcl> JoinChallenge(Guid challengeId)
    {
        return await WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>($"/challenges/{challengeId}/join", new object());
    }

    public async Task<ChallengeStatusResponse> GetRank(Guid challengeId, CancellationToken ct, bool forceRefresh = false)
    {
        // Keyed by challenge id like GetDetail, so ranks of different challenges never overwrite
        // each other.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetRank), challengeId.ToString());

        if (!forceRefresh)
        {
            var cacheResponse = await CacheService.Instance.GetObjectAsync<ChallengeStatusResponse>(cacheKey, nameof(GetRank));
            if (cacheResponse != null)
            {
                return cacheResponse;
            }
        }

        var response = await WebApiHttpClient.Instance.GetAsync<ChallengeStatusResponse>($"/challenges/{challengeId}/rank", ct);

        if (response != null)
        {
            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.One, nameof(GetRank));
        }

        return response;
    }
}
