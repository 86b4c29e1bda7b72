/*
 * Loads the leaderboard from the web API, marks the current user, blanks some photo URLs and
 * caches the result for CacheDurationInMn.Hour. The list of cache keys used is itself stored in
 * the cache under CacheKeysStorageKey. It is loaded lazily into _cacheKeys on first need and
 * written back after each change. ClearCachesAsync uses that list to clear every recorded
 * leaderboard entry, then saves the emptied list.
 */
using Eltaria.DataObject.Leaderboards;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Leaderboard;

internal class LeaderboardService : ServiceBase
{
    private static readonly object Instancelock = new object();
    private const string RootCacheKey = "Leaderboard";
    private const string CacheKeysStorageKey = "LeaderboardRepository-cacheKeys";
    private static LeaderboardService? _instance;
    /// <summary>
    /// Null until first loaded; LoadCacheKeysAsync then sets it to a list, which is empty when
    /// nothing was stored.
    /// </summary>
    private List<string>? _cacheKeys;

    public static LeaderboardService Instance
    {
       get {
             if (_instance != null) return _instance;
             lock (Instancelock) {
                if (_instance == null) _instance = new LeaderboardService();
             }
            return _instance;
        }
    }

    public async Task<CompleteLeaderboardSdo?> GetLeaderboardAsync(CancellationToken ct, int takeTopUsers = 10,
        int takeUsersNearUser = 2, Guid? groupId = null, bool forceRefresh = false)
    {
        // The key varies only by groupId, not by takeTopUsers or takeUsersNearUser, so calls with
        // different counts for one group share an entry. A null groupId gives an empty segment,
        // which all ungrouped calls share.
        var cacheKey =
            CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetLeaderboardAsync), groupId.ToString()!);
        // Registered before the cache lookup, so ClearCachesAsync knows the key even when this
        // call is served from cache.
        await RegisterCacheKeyAsync(cacheKey);
        if (!forceRefresh)
        {
            var cached = await CacheService.Instance
                .GetObjectAsync<CompleteLeaderboardSdo>(cacheKey, nameof(GetLeaderboardAsync));
            if (cached != null)
                return cached;
        }

        var queryParams = new List<KeyValuePair<string, string>>
        {
            new("takeTopUsers", takeTopUsers.ToString()),
            new("takeUsersNearUser", takeUsersNearUser.ToString())
        };
        if (groupId != null) queryParams.Add(new("groupId", groupId.ToString()!));
        var leaderboard = await WebApiHttpClient.Instance.GetAsync<CompleteLeaderboardSdo>(
            "/Leaderboards/", ct, queryParams);
        if (leaderboard == null) return null;
        // FormatLeaderboard edits the response in place and returns the same object, so the value
        // returned below carries the same flags and blanked URLs as the stored one.
        await CacheService.Instance.StoreObjectAsync(FormatLeaderboard(leaderboard), cacheKey,
            CacheDurationInMn.Hour, nameof(GetLeaderboardAsync));
        return leaderboard;
    }

    private CompleteLeaderboardSdo FormatLeaderboard(CompleteLeaderboardSdo leaderboard)
    {
        foreach (var user in leaderboard.TopUsers)
        {
            // Only ever sets the flag to true and never clears it. It needs CurrentUserProfile and
            // its User to be non-null. Photo URLs containing ".force.com" in any letter case
            // become an empty string.
            if (user.Id == EltariaApp.Instance.CurrentUserProfile.User.Id) user.IsCurrentUser = true;
            if (user.PhotoUrl != null && user.PhotoUrl.ToLowerInvariant().Contains(".force.com"))
                user.PhotoUrl = "";
        }

        foreach (var userNear in leaderboard.UsersNearCurrentUser)
        {
            if (userNear.Id == EltariaApp.Instance.CurrentUserProfile.User.Id) userNear.IsCurrentUser = true;
            if (userNear.PhotoUrl != null && userNear.PhotoUrl.ToLowerInvariant().Contains(".force.com"))
                userNear.PhotoUrl = "";
        }

        return leaderboard;
    }


    public async Task ClearCachesAsync()
    {
        if (_cacheKeys == null) await LoadCacheKeysAsync();
        if (_cacheKeys is { Count: > 0 }) await ClearCachesFromCacheKeysAsync();
    }
    
    private async Task RegisterCacheKeyAsync(string cacheKey)
    {
        if (_cacheKeys == null) await this.LoadCacheKeysAsync();
        // A duplicate key returns without storing, so the saved list is rewritten only when a new
        // key appears.
        if (_cacheKeys != null && _cacheKeys.Contains(cacheKey)) return;
        _cacheKeys?.Add(cacheKey);
        await this.StoreCacheKeysAsync();
    }
    
    private async Task LoadCacheKeysAsync()
    {
        var cacheKeys =
            await CacheService.Instance.GetObjectAsync<List<string>>(CacheKeysStorageKey, nameof(LoadCacheKeysAsync));
        _cacheKeys = cacheKeys ?? new List<string>();
    }
    
    private async Task StoreCacheKeysAsync()
    {
        await CacheService.Instance.StoreObjectAsync(_cacheKeys, CacheKeysStorageKey, CacheDurationInMn.Hour,
            nameof(StoreCacheKeysAsync));
    }

    private async Task ClearCachesFromCacheKeysAsync()
    {
        if (_cacheKeys == null) return;
        // Copies the keys first, so a key registered by another call during one of the awaits
        // below does not change the list being enumerated.
        var cacheKeysCopy = new List<string>();
        foreach (var key in _cacheKeys)
            cacheKeysCopy.Add(key);
        foreach (var key in cacheKeysCopy) await CacheService.Instance.ClearCacheAsync(key);
        _cacheKeys.Clear();
        await StoreCacheKeysAsync();
    }
}
