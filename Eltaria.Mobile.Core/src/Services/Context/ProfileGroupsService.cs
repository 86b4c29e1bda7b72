/*
 * Fetches the current user's group lists from the "/users/groups" endpoint through one shared
 * instance, pairing the web request with a cached copy. Both public methods go through GetGroups,
 * which wraps the request with cache read and write callbacks under a single key and awaits the
 * last value the resulting observable emits. GetUserGroups lets the caller pick between
 * request-only and cache-first modes, while GetCompanyGroups uses the default mode. Failures are
 * logged and become a null result.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context;
using Eltaria.DataObject.UserGroup;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Cache;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.Context
{
    internal class ProfileGroupsService
    {
        const string RootCacheKey = "ProfileGroups";
        private static ProfileGroupsService _instance;
        private static readonly object Instancelock = new object();

        public static ProfileGroupsService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        // Checked again inside the lock so that two threads that both saw null
                        // before locking still create only one instance.
                        if (_instance == null)
                        {
                            _instance = new ProfileGroupsService();
                        }

                    }
                }

                return _instance;
            }
        }

        public async Task<IEnumerable<HierarchicalGroupSdo>> GetUserGroups(bool forceRefresh)
        {
            try
            {
                // forceRefresh true selects ApiOnly, false selects CacheThenAPI; the result can be
                // null, hence the null-conditional on the next line.
                var groups = await GetGroups(forceRefresh ? GetRequestReturnMode.ApiOnly : GetRequestReturnMode.CacheThenAPI);
                return groups?.UserGroups;
            }
            catch (Exception e)
            {
                // Any exception is logged and reported as null, so a caller cannot tell a failure
                // apart from an empty or missing response.
                AppLogger.Instance.TrackException(e);
                return null;
            }
        }

        public async Task<IList<CompanyUserRegistrationInfoSdo>?> GetCompanyGroups()
        {
            try
            {
                var groups = await GetGroups();
                return groups?.CompanyGroups;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return null;
            }
        }

        private async Task<UserContextGroupsResponse> GetGroups(GetRequestReturnMode returnMode = GetRequestReturnMode.Both)
        {
            // The same key is used for reading and for storing, so both public methods share one
            // cached response.
            var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, "GetGroups");

            // LastOrDefaultAsync yields the final value the sequence emits, or null if it
            // completes without emitting any.
            return await WebApiHttpClient.Instance.ObservableGet<UserContextGroupsResponse>(CancellationToken.None, "/users/groups")
                .WithCache(
                    $"Store - /users/groups",
                    innerCt => GetAppConfigFromCache(innerCt, key),
                    (innerCt, response) => StoreAppConfigInCache(key, response),
                    returnMode: returnMode)
                .LastOrDefaultAsync();
        }

        private Task StoreAppConfigInCache(string cacheKey, Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context.UserContextGroupsResponse? response)
        {
            // A null response writes nothing to the cache.
            if (response == null)
                return Task.CompletedTask;

            // Stored responses use the hour cache duration.
            return CacheService.Instance
                .StoreObjectAsync(
                    response,
                    cacheKey,
                    CacheDurationInMn.Hour,
                    nameof(StoreAppConfigInCache));

        }

        
        /// <summary>
        /// The token is taken to match the cache-read callback's shape but is not passed on to the
        /// cache.
        /// </summary>
        private Task<UserContextGroupsResponse> GetAppConfigFromCache(CancellationToken ct, string cacheKey)
        {
            return CacheService.Instance
                .GetObjectAsync<Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User.Context.UserContextGroupsResponse>(cacheKey, nameof(GetAppConfigFromCache));
        }
    }
}
