/*
 * Fetches badge data from the web API, caching lists and details through the shared cache service.
 * It is used as a lazily created singleton. GetMyBadgesAsync and ClearBadgesListCacheAsync compute
 * the same key, so clearing drops that cached list. A forced refresh of a badge detail also clears
 * that list cache, so the next list request goes to the server. Stats are always fetched live and
 * never cached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge;
using Eltaria.DataObject.Badge.Front;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Common;

namespace Eltaria.Mobile.Core.Services.Badges;

internal class BadgesService : ServiceBase
{
    /// <summary>
    /// This lock object is used only for the double-checked creation in Instance. The outer null
    /// check skips locking once the singleton exists.
    /// </summary>
    private static readonly object Instancelock = new();

    private const string RootCacheKey = "Badges";
    private const string MyBadgesKey = "GetMyBadgesAsync";
    private static BadgesService _instance;

    public static BadgesService Instance
    {
        get
        {
            if (_instance is null)
            {
                lock (Instancelock)
                {
                    if (_instance is null)
                    {
                        _instance = new BadgesService();
                    }
                }
            }

            return _instance;
        }
    }

    public async Task<IList<BadgeFrontListSdo>?> GetMyBadgesAsync(CancellationToken ct, bool forceRefresh = false)
    {
        // The key is built from the root and the method name only, not the user id. The cached
        // list is read back whenever forceRefresh is false.
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, MyBadgesKey);
        if (!forceRefresh)
        {
            var cached = await CacheService.Instance.GetObjectAsync<IList<BadgeFrontListSdo>>(cacheKey, MyBadgesKey)
                .ConfigureAwait(false);
            if (cached != null)
            {
                return cached;
            }
        }

        // The list is requested for the profile currently held by EltariaApp.
        var queryString = new List<KeyValuePair<string, string>>
        {
            new("userId", EltariaApp.Instance.CurrentUserProfile.User.Id.ToString())
        };

        var response = await WebApiHttpClient.Instance
            .GetAsync<BadgesListResponsePcl>("/Badges/List", ct, queryString)
            .ConfigureAwait(false);

        // An unsuccessful or missing response and an empty list all give null. None of these cases
        // are written to the cache, so the next call asks the server again.
        if (response?.Success != true || !response.FrontLists.Any())
        {
            return null;
        }

        var badgeList = response.FrontLists.ToList();

        // The result of storing is discarded. The fetched list is returned even if caching did not
        // succeed.
        _ = await CacheService.Instance.StoreObjectAsync(
            badgeList, cacheKey, CacheDurationInMn.Hour, MyBadgesKey, false).ConfigureAwait(false);

        return badgeList;
    }
    
    public async Task<BadgesDetailResponsePcl?> GetBadgeDetailAsync(Guid badId, int? level, Guid? usrId, CancellationToken ct, bool forceRefresh = false)
    {
        // "l" and "u" stand in for a missing level or user, so keys with and without them stay
        // distinct. For example, a badge with level 2 and no user gives the parts [badId, "2",
        // "u"].
        var parameters = new[] { badId.ToString(), level?.ToString() ?? "l", usrId?.ToString() ?? "u" };
        var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetBadgeDetailAsync), parameters);
        if (!forceRefresh)
        {
            var cached = await CacheService.Instance.GetObjectAsync<BadgesDetailResponsePcl>(cacheKey, nameof(GetBadgeDetailAsync))
                .ConfigureAwait(false);
            if (cached != null)
            {
                return cached;
            }
        }
        else
        {
            // A forced refresh skips the cached detail and also drops the cached badge list.
            await ClearBadgesListCacheAsync().ConfigureAwait(false);
        }

        var queryString = new List<KeyValuePair<string, string>>
        {
            new("badId", badId.ToString())
        };

        if (level.HasValue)
        {
            // level and usrId are sent only when present, matching the placeholders used in the
            // cache key.
            queryString.Add(new KeyValuePair<string, string>("level", level.ToString()!));
        }

        if (usrId.HasValue)
        {
            queryString.Add(new KeyValuePair<string, string>("usrId", usrId.ToString()!));
        }

        var badge = await WebApiHttpClient.Instance.GetAsync<BadgesDetailResponsePcl>("/Badges/Show", ct, queryString)
            .ConfigureAwait(false);

        // store starts true only for a successful response, then takes the cache service's result.
        var store = badge?.Success == true;

        if (store)
        {
            store = await CacheService.Instance.StoreObjectAsync(
                badge, cacheKey, CacheDurationInMn.MidDay, nameof(GetBadgeDetailAsync), false).ConfigureAwait(false);
        }
        
        // The method returns the badge only if it was both successful and stored. If the cache
        // reports a failed store, the caller gets null even though the request succeeded.
        return store ? badge : default;
    }
    
    public async Task ClearBadgesListCacheAsync()
    {
        // The key matches the one GetMyBadgesAsync uses, so this removes exactly that cached list.
        await CacheService.Instance.ClearCacheAsync(CacheService.Instance.ComputeCacheKey(RootCacheKey, MyBadgesKey)).ConfigureAwait(false);
    }
    
    /// <summary>
    /// The client task is returned without awaiting and without any cache lookup or store.
    /// </summary>
    public Task<BadgeStatsResponsePcl?> StatsAsync(Guid id, CancellationToken ct)
    {
        var queryString = new List<KeyValuePair<string, string>>
        {
            new("badId", id.ToString())
        };

        return WebApiHttpClient.Instance.GetAsync<BadgeStatsResponsePcl>("/Badges/Stats", ct, queryString);
    }
}
