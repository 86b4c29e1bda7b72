using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResult;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using System.Collections.Concurrent;
using System.Reactive.Linq;
using Polly;
using Polly.Timeout;
using Eltaria.DataObject.Notifications;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Exceptions;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.MobileApp;
using Eltaria.Mobile.Core.Services.Notifications.Models;
using Eltaria.Mobile.Core.Services.SignalR.Models;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Resilience.Interfaces;
using Eltaria.Mobile.Core.Services.WhatsUp;
using Eltaria.Mobile.Core.SignalRMessageBus;
using static Eltaria.Mobile.Core.Services.Resilience.RetryPolicyHelper;

namespace Eltaria.Mobile.Core.Services.Notifications
{
    public class NotificationService : ServiceBase, IResilientService
    {
        private static object Instancelock = new object();
    
        private static NotificationService _instance;
        public static NotificationService Instance
        {
            get
            {
                // Double-checked locking: the outer test avoids taking the lock once the instance
                // exists, and the inner test stops two threads that both passed the outer test
                // from each creating one.
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new NotificationService();
                        }
                    }
                }
        
                return _instance;
            }
        }
        private const string RootCacheKey = "NotificationService";
    
        /// <summary>
        /// Field initializers run in the constructor, so CacheService.Instance must be usable
        /// before the first access to Instance.
        /// </summary>
        private readonly string NotProcessedNotificationReadListCacheKey =
            CacheService.Instance.ComputeCacheKey(RootCacheKey, "NotProcessedNotificationReadList");
        private readonly string NotProcessedArchiveNotificationListCacheKey =
            CacheService.Instance.ComputeCacheKey(RootCacheKey, "NotProcessedArchiveNotificationList");
        private readonly string NotProcessedArchiveNotificationListListCacheKey =
            CacheService.Instance.ComputeCacheKey(RootCacheKey, "NotProcessedArchiveNotificationListList");
    
        private readonly string _notificationsListCacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "NotificationsList");
        private readonly string _notifsUnreadCountCacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "CountUnreadAsync");
    
        /// <summary>
        /// These bags stay null until Initialize loads them. They are handed to ConfigResilienceBag
        /// by reference, so an action posted before Initialize completes gets a null bag.
        /// </summary>
        private ConcurrentBag<SetNotificationReadRequest> _notProcessedNotificationReadActionsList = null;
        private ConcurrentBag<ArchiveNotificationRequest> _notProcessedArchiveNotificationActionsList = null;
        private ConcurrentBag<ArchiveNotificationListRequest> _notProcessedArchiveNotificationListActionsList = null;

        /// <summary>
        /// Restores the three retry queues from the cache. It must complete before any read or
        /// archive action and before Flush.
        /// </summary>
        public async Task Initialize()
        {
            await Task.WhenAll(new List<Task>{
                LoadNotProcessedNotificationReadListt(),
                LoadNotProcessedArchiveNotificationList(),
                LoadNotProcessedArchiveListActionsList()
            }).ConfigureAwait(false);
        }
    
        public async Task Flush()
        {
            await Task.WhenAll(new List<Task>{
                FlushNotProcessedNotificationReadList(),
                FlushNotProcessedArchiveNotificationList(),
                FlushNotProcessedArchiveListActionsList()
            }).ConfigureAwait(false);
        }
    
        public async Task<NotificationExtended> GetNotificationAsync(Guid notificationId, CancellationToken ct, bool forceRefresh = false)
        {
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetNotificationAsync), notificationId.ToString());

            if (!forceRefresh)
            {
                var item = await CacheService.Instance
                    .GetObjectAsync<NotificationExtended>(cacheKey, nameof(GetNotificationAsync));

                if (item != null)
                {
                    return item;
                }
            }

            var notificationRequestQueryParams = new List<KeyValuePair<string, string>>{
                new KeyValuePair<string, string>("sourceOsName", EltariaApp.Instance.CurrentDevice.Os.ToString())
            };
    
            var notification = await WebApiHttpClient.Instance
                .GetAsync<NotificationExtended>($"/Notifications/{notificationId}", ct, notificationRequestQueryParams);
            
            
            // A null response is not cached, so the next call goes back to the server instead of
            // reading a cached miss.
            if (notification == null)
            {
                return null;
            }

            // Each notification is cached under its own id-based key for an hour, separately from
            // the five-minute list cache.
            await CacheService.Instance.StoreObjectAsync(notification, cacheKey, CacheDurationInMn.Hour, nameof(GetNotificationAsync));

            return notification;
        }
    
        public IObservable<IList<NotificationExtended>> GetAll(CancellationToken ct, bool markAsViewed = false, GetRequestReturnMode returnMode = GetRequestReturnMode.Both)
        {
            if (EltariaApp.Instance.CurrentCompany == null || EltariaApp.Instance.CurrentDevice == null)
            {
                // Returns null rather than an empty observable, so callers must check the result
                // before subscribing or awaiting it.
                return null;
            }
            
            var queryParams = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("sourceOsName", EltariaApp.Instance.CurrentDevice.Os.ToString()),
                new KeyValuePair<string, string>("markAsViewed", markAsViewed.ToString())
            };

            // The invalidation flag is consumed here. It is cleared immediately, so only this call
            // is forced to fetch from the server first; later calls fall back to the requested
            // mode.
            if (XService.Instance.BadgeIconClient.GetShouldInvalidateNotificationCache(EltariaApp.Instance.CurrentCompany.Id))
            {
                returnMode = GetRequestReturnMode.ApiOnly;
                XService.Instance.BadgeIconClient.StoreShouldInvalidateNotificationCache(EltariaApp.Instance.CurrentCompany.Id, false);
            }
            
            return WebApiHttpClient.Instance.ObservableGet<IList<NotificationExtended>>(ct, "/Notifications", queryParams)
                .WithCache("Store - /Notifications", 
                    (innerCt) =>
                    {
                        return GetNotificationsFromCache(innerCt, _notificationsListCacheKey);
                    }, 
                    (innerCt, notifications) => {
                        return StoreNotificationsInCache(_notificationsListCacheKey, notifications);
                    }
                , returnMode: returnMode);
        }

        private async Task<IList<NotificationExtended>> GetNotificationsFromCache(CancellationToken ct, string cacheKey)
        {
            try
            {
                var cachedNotifs = await CacheService.Instance
                    .GetObjectAsync<IList<NotificationExtended>>(cacheKey, nameof(GetNotificationsFromCache));

                if (cachedNotifs != null)
                {
                    return cachedNotifs;
                }
                
                // A cache miss and a cache read error both come back as null, so callers treat an
                // unreadable cache like an empty one.
                return null;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return null;
            }
        }
    
        private Task StoreNotificationsInCache(string cacheKey, IList<NotificationExtended> notifications)
        {
            // Empty results are not stored, so a previously cached list stays in place instead of
            // being overwritten with nothing.
            if(notifications.Safe().Any())
            {
                return CacheService.Instance
                    .StoreObjectAsync(notifications, cacheKey, CacheDurationInMn.Five, nameof(StoreNotificationsInCache));
            }
    
            return Task.CompletedTask;
        }

        private async Task<NotificationsCount> CountUnreadAsync(CancellationToken ct)
        {
            // Task.Run unwraps the inner task, so this awaits the HTTP result itself and not just
            // the scheduling of the call.
            return await Task.Run(() =>
            {
               return WebApiHttpClient.Instance.GetAsync<NotificationsCount>("/Notifications/CountUnread", ct);
            });
        }

        public Task<IList<NotificationExtended>> GetMandatoryNotifications(CancellationToken ct)
        {
            var notificationRequestQueryParams = new List<KeyValuePair<string, string>>{
                new KeyValuePair<string, string>("sourceOsName", EltariaApp.Instance.CurrentDevice.Os.ToString())
            };
            return WebApiHttpClient.Instance.GetAsync<IList<NotificationExtended>>("/Notifications/Mandatory", ct, notificationRequestQueryParams);
        }

        public Task<Result> ReadReceipt(Guid notificationId)
        {
            return WebApiHttpClient.Instance.PostAsync<Result>($"/Notifications/Mandatory/{notificationId}/ReadReceipt", null);
        }

        public async Task<bool> SetReadAsync(NotificationExtended notification, bool fromList = false)
        {
            // When fromList is true, the null and already-read guard is skipped, so every item
            // passed in decrements the cached counter and is posted. The notification must still
            // be non-null, since its Id is read below.
            if (!fromList)
            {
                if (notification == null || !notification.IsUnread)
                {
                    return true;
                }
            }
            
            var unreadCounter =
                await CacheService.Instance
                        .GetObjectAsync<NotificationsCount>(_notifsUnreadCountCacheKey, nameof(SetReadAsync));

            // The cached counter is only lowered while above zero, so it never goes negative; if
            // nothing is cached for the counter, no count is kept.
            if (unreadCounter is {Counter: > 0})
            {
                unreadCounter.Counter--;
                await CacheService.Instance
                        .StoreObjectAsync(unreadCounter, _notifsUnreadCountCacheKey, 
                            CacheDurationInMn.Five, nameof(SetReadAsync));
            }

            
            // The list is read under the same key GetAll caches to, so the read flag shows in the
            // next cache-first result before the server confirms it.
            var notifications = await CacheService.Instance.GetObjectAsync<List<NotificationExtended>>(_notificationsListCacheKey, nameof(SetReadAsync));
            var notifToUpdate = notifications?.FirstOrDefault(n => n.Id == notification.Id);

            if (notifToUpdate != null)
            {
                notifToUpdate.IsUnread = false;

                await CacheService.Instance
                    .StoreObjectAsync(notifications, _notificationsListCacheKey, CacheDurationInMn.Five, nameof(SetReadAsync));
            }

            
            // The post is not awaited and its outcome is not checked, so this method returns true
            // even when the request fails and ends up in the retry queue.
            SetNotificationRead(new SetNotificationReadRequest
            {
                ObjectToPost = new NotificationAction
                {
                    NotificationId = notification.Id,
                    Source = EltariaApp.Instance.CurrentDevice.Os.ToString()
                }
            });
            return true;
        }

        public async Task<bool> SetReadListAsync(List<NotificationExtended> notifications)
        {
            try
            { 
                // A failure on any item stops the loop; items processed before it stay marked read
                // in the cache, and false is returned.
                for (int i = 0; i < notifications.Count; i++)
                {
                    await SetReadAsync(notifications[i], true);
                }
        
                return true;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return false;
            }
            

        }

        private void SetNotificationRead(SetNotificationReadRequest request)
        {
            SimpleWebApiHttpClient.Instance
                .ResilientPost<
                    SetNotificationReadRequest, 
                    SetNotificationReadResult,
                    NotificationAction,
                    Result
                    >(FormatPath("/Notifications/SetRead", request.TryCount), request)
                .ConfigResilienceBag<SetNotificationReadRequest, SetNotificationReadResult, NotificationAction, Result>("/Notifications/SetRead", NotProcessedNotificationReadListCacheKey, _notProcessedNotificationReadActionsList)
                .Subscribe();
        }
    
        private async Task LoadNotProcessedNotificationReadListt()
        {
            var notProcessedNotificationReadList = 
                await CacheService.Instance
                    .GetObjectAsync<List<SetNotificationReadRequest>>(NotProcessedNotificationReadListCacheKey, nameof(LoadNotProcessedNotificationReadListt))
                    .ConfigureAwait(false);
    
            if(notProcessedNotificationReadList != null)
            {
                _notProcessedNotificationReadActionsList = new ConcurrentBag<SetNotificationReadRequest>(notProcessedNotificationReadList);
            }
            else
            {
                _notProcessedNotificationReadActionsList = new ConcurrentBag<SetNotificationReadRequest>();
            }
        }
    
        private async Task FlushNotProcessedNotificationReadList()
        {
            // Each pass takes one queued request and resubmits it; requests whose TryCount is
            // above 3 are taken out and discarded rather than resent. The loop ends only once the
            // bag is seen empty, so this method requires Initialize to have run first, or the bag
            // is null.
            while(!_notProcessedNotificationReadActionsList.IsEmpty)
            {
                if(_notProcessedNotificationReadActionsList.TryTake(out var notificationToSetRead)
                    && notificationToSetRead.TryCount <= 3)
                {
                    SetNotificationRead(notificationToSetRead);
                }
            }
    
            // Update the cache with the new not processed list
            await CacheService.Instance
                .StoreObjectAsync(_notProcessedNotificationReadActionsList.ToList(), 
                    NotProcessedNotificationReadListCacheKey, null, nameof(FlushNotProcessedNotificationReadList))
                .ConfigureAwait(false);
        }

        public async Task<bool> DeleteAsync(Guid notificationId, CancellationToken ct)
        {
            try
            {
                var request = new ArchiveNotificationRequest
                {
                    ObjectToPost = new NotificationAction
                    {
                        NotificationId = notificationId,
                        Source = EltariaApp.Instance.CurrentDevice.Os.ToString()
                    }
                };
                
                // Waits for the last value the observable emits, so with CacheAndUpdate the server
                // result replaces the cached one when one arrives.
                var notifications = await GetAll(ct)
                    .LastOrDefaultAsync();

                if (notifications == null)
                {
                    return false;
                }

                var notif = notifications.FirstOrDefault(not => not.Id == notificationId);

                if (notif == null)
                {
                    return false;
                }
                
                if (notif.IsUnread)
                {
                    var unreadCounter = 
                        await CacheService.Instance.GetObjectAsync<NotificationsCount>(_notifsUnreadCountCacheKey, nameof(DeleteAsync));
        
                    if (unreadCounter is {Counter: > 0})
                    {
                        unreadCounter.Counter--;
                        await CacheService.Instance
                            .StoreObjectAsync(unreadCounter, _notifsUnreadCountCacheKey, 
                                CacheDurationInMn.Five, nameof(DeleteAsync));
                    }
                }
                
                // The entry is removed from the cached list before the archive post is sent, so
                // the UI drops it at once even if the post later fails.
                notifications.Remove(notif);
                await CacheService.Instance
                    .StoreObjectAsync(notifications, _notificationsListCacheKey, CacheDurationInMn.Five, nameof(DeleteAsync));
                
                ArchiveNotification(request);

              
                return true;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return false;
            }
        }

        public void ArchiveNotification(ArchiveNotificationRequest request)
        {
            SimpleWebApiHttpClient.Instance
                .ResilientPost<
                    ArchiveNotificationRequest, 
                    ArchiveNotificationResult,
                    NotificationAction,
                    Result
                    >(FormatPath("/Notifications/Archive", request.TryCount), request)
                .ConfigResilienceBag<ArchiveNotificationRequest, ArchiveNotificationResult, NotificationAction, Result>("/Notifications/Archive", NotProcessedArchiveNotificationListCacheKey, _notProcessedArchiveNotificationActionsList)
                .Subscribe();
        }

        private async Task LoadNotProcessedArchiveNotificationList()
        {
            var notProcessedArchiveNotificationList =
                await CacheService.Instance
                    .GetObjectAsync<List<ArchiveNotificationRequest>>(NotProcessedArchiveNotificationListCacheKey, nameof(LoadNotProcessedArchiveNotificationList))
                    .ConfigureAwait(false);

            if (notProcessedArchiveNotificationList != null)
            {
                _notProcessedArchiveNotificationActionsList =
                    new ConcurrentBag<ArchiveNotificationRequest>(notProcessedArchiveNotificationList);
            }
            else
            {
                _notProcessedArchiveNotificationActionsList = new ConcurrentBag<ArchiveNotificationRequest>();
            }
        }

        private async Task FlushNotProcessedArchiveNotificationList()
        {
            // Same drain rule as the read queue: requests with TryCount above 3 are dropped, the
            // rest are resubmitted, and Initialize must have filled the bag first.
            while (!_notProcessedArchiveNotificationActionsList.IsEmpty)
            {
                if (_notProcessedArchiveNotificationActionsList.TryTake(out var notificationToArchive)
                    && notificationToArchive.TryCount <= 3)
                {
                    ArchiveNotification(notificationToArchive);
                }
            }

            // Update the cache with the new not processed list
            await CacheService.Instance
                .StoreObjectAsync(_notProcessedArchiveNotificationActionsList.ToList(),
                    NotProcessedArchiveNotificationListCacheKey, null, nameof(FlushNotProcessedArchiveNotificationList))
                .ConfigureAwait(false);
        }

        public async Task<bool> DeleteListAsync(IList<Guid> notificationIds, CancellationToken ct)
        {
            try
            {
                // The request carries every id passed in, including ids not found in the cached
                // list, as long as at least one of them matched.
                var request = new ArchiveNotificationListRequest
                {
                    ObjectToPost = new NotificationAction
                    {
                        NotificationIdList = notificationIds,
                        Source = EltariaApp.Instance.CurrentDevice.Os.ToString()
                    }
                };

                var notifications = await GetAll(ct)
                    .LastOrDefaultAsync();


                if (notifications == null)
                    return false;

                var notifsToDelete = notifications.Where(not => notificationIds.Contains(not.Id)).ToList();

                // Returns false when none of the ids are in the current list; in that case nothing
                // is posted.
                if (!notifsToDelete.Any())
                {
                    return false;
                }

                foreach (var notification in notifsToDelete)
                {
                    if (notification.IsUnread)
                    {
                        // The counter is read and written once for each unread item, so deleting
                        // three unread items lowers it by three, stopping at zero.
                        var unreadCounter = 
                            await CacheService.Instance.GetObjectAsync<NotificationsCount>(_notifsUnreadCountCacheKey, nameof(DeleteListAsync));
            
                        if (unreadCounter is {Counter: > 0})
                        {
                            unreadCounter.Counter--;
                            await CacheService.Instance
                                .StoreObjectAsync(unreadCounter, _notifsUnreadCountCacheKey, 
                                    CacheDurationInMn.Five, nameof(DeleteListAsync));
                        }
                    }
                    
                    notifications.Remove(notification);
                }

                await CacheService.Instance
                    .StoreObjectAsync(notifications, _notificationsListCacheKey, CacheDurationInMn.Five, nameof(DeleteListAsync));

                ArchiveList(request);
                
                return true;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return false;
            }
        }

        public void ArchiveList(ArchiveNotificationListRequest request)
        {
            SimpleWebApiHttpClient.Instance
                .ResilientPost<
                    ArchiveNotificationListRequest, 
                    ArchiveNotificationListResult,
                    NotificationAction,
                    Result
                    >(FormatPath("/Notifications/ArchiveList", request.TryCount), request)
                .ConfigResilienceBag<ArchiveNotificationListRequest, ArchiveNotificationListResult, NotificationAction, Result>("/Notifications/ArchiveList", NotProcessedArchiveNotificationListListCacheKey, _notProcessedArchiveNotificationListActionsList)
                .Subscribe();
        }
    
        private async Task LoadNotProcessedArchiveListActionsList()
        {
            var notProcessedArchiveNotificationListList = 
                await CacheService.Instance
                    .GetObjectAsync<List<ArchiveNotificationListRequest>>(NotProcessedArchiveNotificationListListCacheKey, nameof(LoadNotProcessedArchiveListActionsList))
                    .ConfigureAwait(false);
    
            if(notProcessedArchiveNotificationListList != null)
            {
                _notProcessedArchiveNotificationListActionsList = new ConcurrentBag<ArchiveNotificationListRequest>(notProcessedArchiveNotificationListList);
            }
            else
            {
                _notProcessedArchiveNotificationListActionsList = new ConcurrentBag<ArchiveNotificationListRequest>();
            }
        }
    
    
        private async Task FlushNotProcessedArchiveListActionsList()
        {
            // Same drain rule as the other queues; a request that has already been tried more than
            // 3 times is dropped here.
            while(!_notProcessedArchiveNotificationListActionsList.IsEmpty)
            {
                if(_notProcessedArchiveNotificationListActionsList.TryTake(out var notificationToArchiveList)
                    && notificationToArchiveList.TryCount <= 3)
                {
                    ArchiveList(notificationToArchiveList);
                }
            }
    
            // Update the cache with the new not processed list
            await CacheService.Instance
                .StoreObjectAsync(_notProcessedArchiveNotificationListActionsList.ToList(), 
                    NotProcessedArchiveNotificationListListCacheKey, null, nameof(FlushNotProcessedArchiveListActionsList))
                .ConfigureAwait(false);
        }

        public Task Pause()
        {
            return Task.CompletedTask;
        }

        public async Task Resume()
        {
            try
            {
                // Nothing is refreshed without a current company, because the badge and the
                // counter message are both keyed by its Id.
                if (EltariaApp.Instance.CurrentCompany == null)
                {
                    return;
                }

                // No need to update count when the user has been asked to redirect
                if (await MobileApplicationService.Instance.GetRedirectInfos() == null)
                {
                    var notificationsCount = await CountUnreadAsync(CancellationToken.None);

                    if (notificationsCount == null)
                    {
                        return;
                    }

                    // The same value goes to the app badge and to the message bus, so views that
                    // listen for counter updates match the badge.
                    XService.Instance.BadgeIconClient.SetNotificationBadgeValue(EltariaApp.Instance.CurrentCompany.Id, notificationsCount.Counter);
                    SignalRMessageBus.SignalRMessageBus.Instance.NotificationCounterMessageReceived(
                        new SignalRNotificationCounterUpdated(EltariaApp.Instance.CurrentCompany.Id, notificationsCount.Counter));

                    // Update WhatsUp badge and list when resuming the app.
                    // We cannot be sure that the WhatsUp list has been updated by the API,
                    // because we cannot expect to receive a signalR event because of background signalR limitations.
                    // That's why we call this API in the Resume method.
                    _ = Task.Run(() =>
                    {
                        WhatsUpService.Instance.GetItems(CancellationToken.None);
                    });
                }
            }
            catch(Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
