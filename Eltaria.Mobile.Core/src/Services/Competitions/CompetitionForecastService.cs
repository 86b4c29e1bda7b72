/*
 * Sends the user's prognosis on a match and reads who forecast each outcome, using the shared web
 * API client and cache. Forecaster lists are cached per match and per outcome under the
 * "CompetitionForecast" root. Sending a prognosis clears the entries for that match so the next
 * read goes to the API.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Prognostic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Prognostic;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.Competitions
{
    /// <summary>
    /// Prognoses on a match: sending the user's, and who forecast each outcome.
    /// </summary>
    public class CompetitionForecastService : ServiceBase
    {
        private const string RootCacheKey = "CompetitionForecast";

        private static readonly object Instancelock = new object();
        /// <summary>
        /// Built lazily by Instance, with a check on each side of the lock, so concurrent first
        /// callers share one service.
        /// </summary>
        private static CompetitionForecastService _instance;

        public static CompetitionForecastService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new CompetitionForecastService();
                    }

                return _instance;
            }
        }

        /// <summary>
        /// Sending a prognosis forgets the match's forecasters, since the user is now one of them.
        /// </summary>
        public async Task<PrognosticateResponsePcl> PrognosticateAsync(Guid matchId, PrognosticateRequestPcl request)
        {
            var response = await WebApiHttpClient.Instance.PostAsync<PrognosticateResponsePcl>($"/Matches/{matchId}/Prognostics", request);
            // Runs after the POST whatever its answer and only clears the cache; the response is
            // returned unchanged.
            await CacheService.Instance.ClearCacheThatContainsKeys(new List<string> { RootCacheKey, matchId.ToString() });
            return response;
        }

        /// <summary>
        /// The users who forecast that participant's win, or a draw when participantId is null.
        /// </summary>
        public async Task<ForecastersResponsePcl> ForecastersAsync(Guid matchId, CancellationToken ct, Guid? participantId = null, bool forceRefresh = false)
        {
            // The key parts are the root, the match ID and either the participant ID or the
            // literal "Draw" when none is given, so each outcome of a match has its own entry.
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, matchId.ToString(), participantId?.ToString() ?? "Draw");
            if (!forceRefresh)
            {
                var cached = await CacheService.Instance.GetObjectAsync<ForecastersResponsePcl>(cacheKey);
                if (cached != null)
                    return cached;
            }

            // With no participant, no query string is sent.
            var query = participantId.HasValue
                ? new Dictionary<string, string> { { "participantId", participantId.Value.ToString() } }
                : null;
            var response = await WebApiHttpClient.Instance.GetAsync<ForecastersResponsePcl>($"/Matches/{matchId}/Forecasters", ct, query);
            // Only a successful answer is stored, for the Five duration. A failed or null answer
            // is still returned to the caller but leaves the cache untouched.
            if (response?.Success == true)
                await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.Five);

            return response;
        }
    }
}
