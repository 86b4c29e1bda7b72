/*
 * Serves Wall of Fame data through the shared CacheService. It keeps a summary cached for a week
 * and fetches lists, badges and podium details from the web API, caching those for an hour. Each
 * fetch method builds a key under the "WallOfFame" root and returns the cached object unless
 * forceRefresh is set. Otherwise it calls the API and stores the response only when it reports
 * Success. Thrown exceptions are logged through AppLogger and turned into an empty response
 * object.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.WallOfFame;
using Eltaria.DataObject.WallOfFame.Api;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.WoF;

internal class WallOfFameService
{
  private static WallOfFameService _instance;
  private static readonly object Instancelock = new();

  /// <summary>
  /// The key is computed once, when the singleton is built; the const RootCacheKey can be used in
  /// this initializer even though it is declared below.
  /// </summary>
  private readonly string _wofSummaryCacheKey = CacheService.Instance
    .ComputeCacheKey(RootCacheKey, "WofSummaryCacheKey");

  private const string RootCacheKey = "WallOfFame";

  #region Singleton

  public static WallOfFameService Instance
  {
    get {
      if (_instance == null) {
        lock (Instancelock) {
          _instance ??= new WallOfFameService();
        }
      }

      return _instance;
    }
  }

  #endregion Singleton

  /// <summary>
  /// A null summary removes the cached entry instead of storing null; any other summary is kept for
  /// a week. Only exceptions thrown while starting the cache call are caught here; a failure inside
  /// the returned task reaches the caller when it awaits.
  /// </summary>
  public Task SetWofSummary(WallOfFameDataSummarySdo wofSummary)
  {
    try {
      if (wofSummary == null) {
        return CacheService.Instance.ClearCacheAsync(_wofSummaryCacheKey);
      }

      return CacheService.Instance.StoreObjectAsync(
        wofSummary, _wofSummaryCacheKey, CacheDurationInMn.Week);
    }
    catch (Exception ex) {
      AppLogger.Instance.TrackException(ex);
      return Task.CompletedTask;
    }
  }

  /// <summary>
  /// Reads the summary that SetWofSummary stored under the same key.
  /// </summary>
  public Task<WallOfFameDataSummarySdo> GetWofSummary()
  {
    try {
      return CacheService.Instance.GetObjectAsync<WallOfFameDataSummarySdo>(_wofSummaryCacheKey);
    }
    catch (Exception ex) {
      AppLogger.Instance.TrackException(ex);
      return null;
    }
  }

  /// <summary>
  /// The key is fixed, so every caller shares one cached list; forceRefresh skips the cache read
  /// but still overwrites the entry after a successful fetch.
  /// </summary>
  public async Task<WallOfFameListResponseSdo> GetMyWofsAsync(CancellationToken ct, bool forceRefresh = false)
  {
    try {
      var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "MyWofs");
      if (forceRefresh == false) {
        var cachedResponse =
          await CacheService.Instance.GetObjectAsync<WallOfFameListResponseSdo>(cacheKey);
        if (cachedResponse != null) {
          return cachedResponse;
        }
      }
      
      var response = await WebApiHttpClient.Instance.GetAsync<WallOfFameListResponseSdo>(
        "/WallOfFame/", ct);

      // Null or unsuccessful responses are returned without being cached, so the next call goes to
      // the API again.
      if (response is { Success: true }) {
        // Cache the response
        await CacheService.Instance.StoreObjectAsync(
          response, cacheKey, CacheDurationInMn.Hour);
      }

      return response;
    }
    catch (Exception e) {
      AppLogger.Instance.TrackException(e);
      return new WallOfFameListResponseSdo();
    }
  }

  public async Task<BadgeWallOfFameListResponseSdo> GetMyWofBadgesAsync(CancellationToken ct, Guid wofId,
    WallOfFameEndpointRequestSdo wofRequest, bool forceRefresh = false)
  {
    try {
      // This assignment changes the caller's request object, and the changed object is what gets
      // posted below.
      wofRequest.UserGroupFormat = Eltaria.DataObject.UserGroup.UserGroupFormatSdo.BadgeListWithProgressData;

      // The key holds the wofId, then the timing period if set, then the group id if set. For
      // example, a request with only a period gives [wofId, period], and one with both gives
      // [wofId, period, group].
      var requestAttributes = new List<string> { wofId.ToString() };

      if (wofRequest is { TimingPeriod: not null } and { GroupId: not null }) {
        requestAttributes.Add(wofRequest.TimingPeriod.ToString());
        requestAttributes.Add(wofRequest.GroupId.ToString());
      }
      else if (wofRequest is { TimingPeriod: not null }) {
        requestAttributes.Add(wofRequest.TimingPeriod.ToString());
      }
      else if (wofRequest is { GroupId: not null }) {
        requestAttributes.Add(wofRequest.GroupId.ToString());
      }

      var cacheKey = CacheService.Instance
        .ComputeCacheKey(RootCacheKey, "MyWofBadges", requestAttributes.ToArray());

      if (forceRefresh == false) {
        var cachedResponse =
          await CacheService.Instance.GetObjectAsync<BadgeWallOfFameListResponseSdo>(cacheKey);
        if (cachedResponse != null) {
          return cachedResponse;
        }
      }

      // The same wofRequest that shaped the cache key is sent as the POST body.
      var response = await WebApiHttpClient.Instance.PostAsync<BadgeWallOfFameListResponseSdo>(
        $"/WallOfFame/{wofId}", wofRequest);

      if (response is { Success: true }) {
        // Cache the response
        await CacheService.Instance.StoreObjectAsync(
          response, cacheKey, CacheDurationInMn.Hour);
      }

      return response;
    }
    catch (Exception e) {
      AppLogger.Instance.TrackException(e);
      return new BadgeWallOfFameListResponseSdo();
    }
  }

  public async Task<BadgeWallOfFameDetailResponseSdo?> GetMyWofBadgesDetailsAsync(Guid wofId, string podiumKey,
    WallOfFameEndpointRequestSdo wofRequest, CancellationToken ct, bool forceRefresh = false)
  {
    try {
      wofRequest.UserGroupFormat = Eltaria.DataObject.UserGroup.UserGroupFormatSdo.BadgeListWithProgressData;

      // The podiumKey comes right after wofId, so each podium of one Wall of Fame gets its own
      // cache entry; the optional period and group follow, as in GetMyWofBadgesAsync.
      var requestAttributes = new List<string>
        { wofId.ToString(), podiumKey };

      if (wofRequest is { TimingPeriod: not null } and { GroupId: not null }) {
        requestAttributes.Add(wofRequest.TimingPeriod.ToString());
        requestAttributes.Add(wofRequest.GroupId.ToString());
      }
      else if (wofRequest is { TimingPeriod: not null }) {
        requestAttributes.Add(wofRequest.TimingPeriod.ToString());
      }
      else if (wofRequest is { GroupId: not null }) {
        requestAttributes.Add(wofRequest.GroupId.ToString());
      }

      var cacheKey = CacheService.Instance.ComputeCacheKey(
        RootCacheKey, "MyWofBadgesDetails", requestAttributes.ToArray());
      
      if (forceRefresh == false) {
        var cachedResponse =
          await CacheService.Instance.GetObjectAsync<BadgeWallOfFameDetailResponseSdo>(cacheKey);
        if (cachedResponse != null) {
          return cachedResponse;
        }
      }
      
      var response =
        await WebApiHttpClient.Instance.PostAsync<BadgeWallOfFameDetailResponseSdo>(
          $"/WallOfFame/{wofId}/Podium/{podiumKey}", wofRequest);

      if (response is { Success: true }) {
        // Cache the response
        await CacheService.Instance.StoreObjectAsync(
          response, cacheKey, CacheDurationInMn.Hour);
      }

      return response;
    }
    catch (Exception e) {
      AppLogger.Instance.TrackException(e);
      return new BadgeWallOfFameDetailResponseSdo();
    }
  }
}
