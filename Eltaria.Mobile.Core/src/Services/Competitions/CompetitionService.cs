/*
 * Reads the current competition, its leaderboard, its matches and a single match as observables
 * built on the web API client's ObservableGet. Every read goes through Get, which derives a cache
 * key from the "Competition" root plus a section name and IDs. WithCache then combines a cached
 * answer with the API's answer. ClearMatchesCache removes the match entries so later reads fetch
 * fresh data.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Competition;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Competitions
{
    /// <summary>
    /// The company's competition: its detail, its leaderboard and its matches. Each answer comes
    /// first from the cache when there is one, then from the API, which refreshes the cache;
    /// forceRefresh skips the cache.
    /// </summary>
    public class CompetitionService : ServiceBase
    {
        private const string RootCacheKey = "Competition";

        private static readonly object Instancelock = new object();
        private static CompetitionService _instance;

        public static CompetitionService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new CompetitionService();
                    }

                return _instance;
            }
        }

        /// <summary>
        /// Has no ID parts, so the key is only the root and "Detail".
        /// </summary>
        public IObservable<CompetitionDetailResponsePcl> GetDetailAsync(CancellationToken ct, bool forceRefresh = false)
            => Get<CompetitionDetailResponsePcl>(ct, "/Competitions/Current", forceRefresh, "Detail");

        public IObservable<CompetitionLeaderboardResponsePcl> GetLeaderboard(CancellationToken ct, Guid competitionId, bool forceRefresh = false)
            => Get<CompetitionLeaderboardResponsePcl>(ct, $"/Competitions/{competitionId}/Leaderboard", forceRefresh, "Leaderboard", competitionId.ToString());

        public IObservable<CompetitionMatchesResponsePcl> ListMatches(CancellationToken ct, Guid competitionId, bool forceRefresh = false)
            => Get<CompetitionMatchesResponsePcl>(ct, $"/Competitions/{competitionId}/Matches", forceRefresh, "Matches", competitionId.ToString());

        /// <summary>
        /// Shares the "Matches" section and competition ID with ListMatches, then adds the match
        /// ID. ClearMatchesCache names exactly the parts that both kinds of key have in common.
        /// </summary>
        public IObservable<CompetitionMatchResponsePcl> GetMatch(CancellationToken ct, Guid competitionId, Guid matchId, bool forceRefresh = false)
            => Get<CompetitionMatchResponsePcl>(ct, $"/Competitions/{competitionId}/Matches/{matchId}", forceRefresh, "Matches", competitionId.ToString(), matchId.ToString());

        /// <summary>
        /// Forgets the competition's matches, and each match, after a prognosis changed them.
        /// </summary>
        public Task ClearMatchesCache(CancellationToken ct, Guid competitionId)
            => CacheService.Instance.ClearCacheThatContainsKeys(new System.Collections.Generic.List<string> { RootCacheKey, "Matches", competitionId.ToString() });

        /// <summary>
        /// Only successful answers are cached.
        /// </summary>
        private static IObservable<T> Get<T>(CancellationToken ct, string path, bool forceRefresh, string key, params string[] keyParts)
            where T : Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ControllerResponsePcl
        {
            // For example, GetLeaderboard with competition ID X computes the key from
            // "Competition", "Leaderboard" and X.
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, key, keyParts);
            // The cache is read through the first delegate and written through the second. The
            // write is replaced by a completed task unless the response reports Success, and
            // successful answers are stored for the QuartH duration. forceRefresh switches the
            // return mode from Both to ApiOnly, which leaves the cached answer out.
            return WebApiHttpClient.Instance.ObservableGet<T>(ct, path)
                .WithCache("Store - " + path,
                    innerCt => CacheService.Instance.GetObjectAsync<T>(cacheKey),
                    (innerCt, response) => response?.Success == true
                        ? CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.QuartH)
                        : Task.CompletedTask,
                    returnMode: forceRefresh ? GetRequestReturnMode.ApiOnly : GetRequestReturnMode.Both);
        }
    }
}
