/*
 * Singleton client for admin alerts stored as global notifications. Alert lists and the selectable
 * audience are read through a five-minute cache, while creating and deleting an alert go straight
 * to the web API client. Cache keys are built from a root, a method name and, for alert lists, the
 * flattened query parameters. A forced refresh skips the cache read but still stores the fresh
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.FilterRule;
using Eltaria.DataObject.Notifications.Global;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.WebAPI.ApiRequests.Notifications.Global;
using Eltaria.DataObject.WebAPI.ApiResponses.Notifications.Global;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Extensions.Alerts;
using Eltaria.Mobile.Core.Services.Cache;

namespace Eltaria.Mobile.Core.Services.AdminContent
{
    internal class AdminAlertServices : ServiceBase
    {
        private const string RootCacheKey = "Alerts";
        private const string MyAlertsKey = "GetMyAlertsAsync";
        
        private static readonly object Instancelock = new object();

        private static AdminAlertServices _instance;

        public static AdminAlertServices Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new AdminAlertServices();
                    }

                return _instance;
            }
        }

        public async Task<GlobalNotificationListResponse> GetMyAlertsAsync(CancellationToken ct, GlobalNotificationListRequest listRequest, bool forceRefresh = false)
        {
            //Init keys and cache params
            var cacheQueryKey = string.Empty;
            // Keys and values are concatenated in order with no separator; for example, parameters
            // a=1 and b=2 give "a1b2".
            foreach (var item in GlobalNotificationListRequestExtension.AsQueryParameters(listRequest))
            {
                cacheQueryKey += item.Key + item.Value;
            }
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, MyAlertsKey, cacheQueryKey);
            
            //If not forcing we get from cache
            if (!forceRefresh)
            {
                // A non-null cached value returns at once; a miss falls through to the network
                // call.
                var cachedResult = await CacheService.Instance.GetObjectAsync<GlobalNotificationListResponse>(cacheKey, MyAlertsKey);
                if (cachedResult != null) return cachedResult;
            } 
                
            //Do and check request
            var response = await WebApiHttpClient.Instance.GetAsync<GlobalNotificationListResponse>("/GlobalNotifications", ct, listRequest.AsQueryParameters());
            // A failed call, an unsuccessful response or an empty page list returns null and is
            // not cached, so the next call asks the server again.
            if (response == null || !response.Success || response.PaginatedList == null || !response.PaginatedList.Any()) return null;
            
            //Insert into cache and return response
            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.Five, MyAlertsKey);
            return response;
        }

        /// <summary>
        /// The created alert's response is passed through only when it reports success; otherwise
        /// the caller gets null.
        /// </summary>
        public async Task<CreateGlobalNotificationResponse> CreateNewAlertAsync(CancellationToken ct, CreateGlobalNotificationRequest createGlobalNotificationRequest)
        {
            var response = await WebApiHttpClient.Instance
                .PostAsync<CreateGlobalNotificationResponse>("/GlobalNotifications",
                    createGlobalNotificationRequest);
            
            if (response == null || !response.Success) return null;
            return response;
        }

        public async Task<IList<FilterRuleSdo>> GetAudienceListAsync(CancellationToken ct, bool forceRefresh = false)
        {
            //Init keys and cache params
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, MyAlertsKey);
            
            //If not forcing we get from cache
            if (!forceRefresh)
            {
                var cachedResult = await CacheService.Instance.GetObjectAsync<IList<FilterRuleSdo>>(cacheKey, nameof(GetAudienceListAsync));
                if (cachedResult != null) return cachedResult;
            } 
            
            // Audience is requested for the Create action on the GlobalNotification entity type,
            // both sent as their enum names.
            var queryParameters = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("action", EntityActionSdo.Create.ToString()),
                new KeyValuePair<string, string>("entityType", EntityTypeSdo.GlobalNotification.ToString())
            };
            // This key has no query part, so every audience request reads and writes the same
            // cache entry.
            var response = await WebApiHttpClient.Instance.GetAsync<IList<FilterRuleSdo>>("/FilterRuleComponent/SelectableAudience", ct, queryParameters);
            //Insert into cache and return response
            if (response == null) response = new List<FilterRuleSdo>();
            
            // A null response was replaced by an empty list above, so a failed fetch is cached as
            // empty for five minutes and the caller never receives null.
            await CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.Five, nameof(GetAudienceListAsync));
            return response;
        }

        /// <summary>
        /// Sends a DELETE for the given id and returns the typed response as is, with no success
        /// check.
        /// </summary>
        public async Task<DeleteGlobalNotificationResponse> DeleteAlert(Guid alertId, CancellationToken ct)
        {
            return await WebApiHttpClient.Instance.DeleteAsync<DeleteGlobalNotificationResponse>($"/GlobalNotifications/{alertId}");
        }
    }
}
