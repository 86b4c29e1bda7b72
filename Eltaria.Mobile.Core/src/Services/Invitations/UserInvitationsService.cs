/*
 * Wraps the invitation endpoints of the web API with a cache. Read methods build a cache key and
 * return a cached response unless forceRefresh is set. Otherwise they fetch and store only
 * successful, non-empty responses for the MidDay duration. Keys of list queries are recorded in
 * CacheKeysList, and each mutating call clears those keys before posting, so later list reads
 * refetch.
 */
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Invitation;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Invitation;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Extensions.Invitations;
using Eltaria.Mobile.Core.Services.Cache;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.Mobile.Core.Services.Invitations {
    internal class UserInvitationsService : ServiceBase {
        /// <summary>
        /// Serves both as the route for invitation GET and POST calls and as the root of every
        /// cache key built here.
        /// </summary>
        private const string RootCacheKey = "UserInvitations";
        private static UserInvitationsService _instance;
        private static readonly object Instancelock = new object();
        /// <summary>
        /// Guards CacheKeysList, which list reads add to and ClearCache copies, possibly from
        /// concurrent calls.
        /// </summary>
        private readonly object _cacheKeysLock = new object();

        public static UserInvitationsService Instance {
            get {
                if (_instance == null) {
                    lock (Instancelock) {
                        if (_instance == null) {
                            _instance = new UserInvitationsService();
                        }
                    }
                }

                return _instance;
            }
        }

        public UserInvitationsService() {
            CacheKeysList = new List<string>();
        }

        public List<string> CacheKeysList { get; set; }

        public async Task<ControllerResponsePcl> InvitUserAsync(string email) {
            // The cache is cleared before the request is sent, whatever the request's outcome, so
            // a failed invite still drops cached lists.
            await ClearCache();
            var requestModel = new InvitationMemberPostPcl {
                Email = email,
            };
            return await WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>(RootCacheKey, requestModel);
        }

        public async Task<InvitationListResponse> GetAllListAsync(CancellationToken ct, InvitationListRequest request, bool forceRefresh = false) {
            if (request == null) return null;
            var keySuffix = string.Empty;
            // Concatenates each key and value with no separator; for example, parameters a=1 and
            // b=20 give a1b20, so the key depends on the order AsQueryParameters yields.
            foreach (var queryParam in request.AsQueryParameters()) {
                keySuffix += queryParam.Key + queryParam.Value;
            }
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, keySuffix);
            lock (_cacheKeysLock) {
                // Recording happens before the cache lookup, so ClearCache also covers keys whose
                // fetch later failed or found nothing; duplicates are skipped.
                if (CacheKeysList != null && !CacheKeysList.Contains(cacheKey)) {
                    CacheKeysList.Add(cacheKey);
                }
            }
            // forceRefresh skips only the read, and a fresh success still overwrites the cached
            // entry.
            if (!forceRefresh) {
                var cachedResult = await CacheService.Instance.GetObjectAsync<InvitationListResponse>(cacheKey, nameof(GetAllListAsync));

                if (cachedResult != null) return cachedResult;
            }

            var queries = request.AsQueryParameters();
            var response = await WebApiHttpClient.Instance.GetAsync<InvitationListResponse>(RootCacheKey, ct, queries);

            if (response == null) return null;

            // Failures and empty pages are not cached, so each such request goes back to the
            // server.
            if (!response.Success || !response.PaginatedList.Any()) {
                return null;
            }

            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.MidDay, nameof(GetAllListAsync));
            return response;
        }

        public async Task<ControllerResponsePcl> CancelReminders(Guid invitationId) {
            await ClearCache();
            return await WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>($"UserInvitations/{invitationId}/CancelReminders");
        }

        public async Task<ControllerResponsePcl> ResendInvitation(Guid invitationId) {
            await ClearCache();
            return await WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>($"UserInvitations/{invitationId}/Resend");
        }

        public async Task<InvitationSettingsResponse> GetInvitationSettings(CancellationToken ct, bool forceRefresh = false) {
            // This key, like the filters key, is never added to CacheKeysList, so ClearCache
            // leaves it in place until it expires or is refreshed.
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetInvitationSettings));
            if (!forceRefresh) {
                var cachedResult = await CacheService.Instance.GetObjectAsync<InvitationSettingsResponse>(
                    cacheKey, nameof(GetInvitationSettings));

                if (cachedResult != null) return cachedResult;
            }
            var response = await WebApiHttpClient.Instance.GetAsync<InvitationSettingsResponse>($"UserInvitations/Settings", ct);
            // A response without Settings counts as a failure and returns null rather than caching
            // a partial result.
            if (response == null || !response.Success || response.Settings == null) {
                return null;
            }

            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.MidDay, nameof(GetInvitationSettings));
            return response;
        }

        public async Task<AvailableInvitationsFiltersResponse> GetFiltersAsync(CancellationToken ct, bool forceRefresh = false) {
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetFiltersAsync));
            if (!forceRefresh) {
                var cachedResult = await CacheService.Instance.GetObjectAsync<AvailableInvitationsFiltersResponse>(
                    cacheKey, nameof(GetFiltersAsync));

                if (cachedResult != null) return cachedResult;
            }
            var response = await WebApiHttpClient.Instance.GetAsync<AvailableInvitationsFiltersResponse>($"UserInvitations/AvailableFilters", ct);
            // Only responses with at least one filter are cached.
            if (response == null || !response.Success || !response.AvailableFilters.Any()) {
                return null;
            }

            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.MidDay, nameof(GetFiltersAsync));
            return response;
        }
        private async Task ClearCache() {
            List<string> keys;
            lock (_cacheKeysLock) {
                // The keys are copied under the lock so the awaited clears run outside it, since
                // await is not allowed inside a lock block; keys stay in the list after clearing.
                keys = CacheKeysList.ToList();
            }
            foreach (var cacheKey in keys) {
                await CacheService.Instance.ClearCacheAsync(cacheKey);
            }
        }
    }
}
