/*
 * Fetches Bonusly data from the web API. The profile config and the user's points use a
 * read-through cache, keyed by a fixed root plus the calling method's name. A forceRefresh of true
 * skips the cache read but still stores a fresh successful response. Audience checks are posted
 * directly, with no caching.
 */
using System;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common.Services.Logger;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Client.Clients;
using Eltaria.DataObject.WebAPI.ApiRequests.Bonusly;
using Eltaria.DataObject.WebAPI.ApiResponses.Bonusly;

namespace Eltaria.Mobile.Core.Services.Bonusly
{
    public class BonusLyService : ServiceBase
    {
        private static readonly object Instancelock = new object();

        /// <summary>
        /// Shared prefix for every cache key this service computes.
        /// </summary>
        private const string RootCacheKey = "BonusLy";
        private static BonusLyService _instance;

        public static BonusLyService Instance
        {
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        _instance ??= new BonusLyService();
                    }
                }

                return _instance;
            }
        }
        
        /// <summary>
        /// A cached hit is returned as is. On a miss, only a response with Success true is cached
        /// for CacheDurationInMn.One. A null or failed response is returned to the caller uncached,
        /// so the next call hits the API again.
        /// </summary>
        public async Task<BonuslyConfigResponsePcl> GetBonusLyUserProfileConfig(bool forceRefresh = false)
        {
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetBonusLyUserProfileConfig));

            if (!forceRefresh)
            {
                var cachedUserBonusLyProfile =
                    await CacheService.Instance.GetObjectAsync<BonuslyConfigResponsePcl>(cacheKey);
                if (cachedUserBonusLyProfile != null)
                {
                    return cachedUserBonusLyProfile;
                }
            }

            var result =
                await WebApiHttpClient.Instance.GetAsync<BonuslyConfigResponsePcl>("/BonusLy/Config");

            // The property pattern excludes null as well as Success false.
            if (result is {Success: true})
            {
                await CacheService.Instance.StoreObjectAsync(result, cacheKey, CacheDurationInMn.One);
            }

            return result;
        }

        /// <summary>
        /// Same cache flow as the config lookup, under its own key.
        /// </summary>
        public async Task<BonuslyPointsResponsePcl> GetUserPoints(bool forceRefresh = false)
        {
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetUserPoints));

            if (!forceRefresh)
            {
                var cachedUserBonusLyProfile =
                    await CacheService.Instance.GetObjectAsync<BonuslyPointsResponsePcl>(cacheKey);
                if (cachedUserBonusLyProfile != null)
                {
                    return cachedUserBonusLyProfile;
                }
            }

            var result =
                await WebApiHttpClient.Instance.GetAsync<BonuslyPointsResponsePcl>("/BonusLy/Points");

            if (result is {Success: true})
            {
                await CacheService.Instance.StoreObjectAsync(result, cacheKey, CacheDurationInMn.One);
            }

            return result;
        }
        
        /// <summary>
        /// Returns whatever the POST yields, without caching.
        /// </summary>
        public async Task<BonuslyAreUsersInAudiencePcl> IsUsersInAudience(UsersBonuslyRequestPcl request)
        {
            return await WebApiHttpClient.Instance
                .PostAsync<BonuslyAreUsersInAudiencePcl>("/BonusLy/UsersInAudienceBonusly", request);
        }

    }
}
