/*
 * Records user activity (channel visits, post clicks, tile views, notification and toast clicks,
 * MyApps clicks and media downloads) by posting each event to a web API through ResilientPost
 * chained with ConfigResilienceBag. Each event kind has its own ConcurrentBag of unprocessed
 * requests and its own cache key. Initialize restores every bag from the cache, and Flush takes
 * requests out, resends those with TryCount of at most 3, then writes the bag back.
 * ChannelNavigationTracker and ActionContext are shared state that later click and view posts
 * read. Initialize must finish before Flush or any Track call, because the bags are created only
 * by the Load methods.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResult;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResult.Errors;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Channels;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Polly;
using Eltaria.DataObject.ApiClients;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Notifications;
using Eltaria.DataObject.SocialActions.Viewed;
using Eltaria.DataObject.WebAPI.ApiRequests.Media;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Resilience.Interfaces;
using Eltaria.Mobile.Core.Services.Tracking.Models;
using ObservableExtensions = Eltaria.Mobile.Core.Extensions.ObservableExtensions;
using Action = System.Action;

namespace Eltaria.Mobile.Core.Services.Tracking
{
    public class TrackingService : ServiceBase, IResilientService
    {
        /// <summary>
        /// Guards the first creation of _instance in the Instance getter. It is not used to
        /// serialise any tracking call.
        /// </summary>
        private static readonly object Instancelock = new object();
        private static TrackingService _instance;

        /// <summary>
        /// Public constant available to callers. No method in this class reads it.
        /// </summary>
        public const int ViewedMinimumDurationInSeconds = 1;

        private const string RootKey = nameof(TrackingService);

        /// <summary>
        /// Each key is computed once per instance from RootKey plus a fixed suffix. Two instances
        /// therefore read and write the same cache entries. Each bag below is persisted under the
        /// matching key by its Flush method and restored by its Load method.
        /// </summary>
        private readonly string _notProcessedChannelActivityListCacheKey = CacheService.Instance.ComputeCacheKey(RootKey, "NotProcessedChannelActivityList");
        private readonly string _notProcessedClickActionsListCacheKey = CacheService.Instance.ComputeCacheKey(RootKey, "NotProcessedClickActionsList");
        private readonly string _notProcessedViewedActionsListCacheKey = CacheService.Instance.ComputeCacheKey(RootKey, "NotProcessedViewedActionsList");
        private readonly string _notProcessedNotifClickContentItemListCacheKey = CacheService.Instance.ComputeCacheKey(RootKey, "NotProcessedNotifClickContentItemList");
        private readonly string _notProcessedNotifClickNewsContentItemListCacheKey = CacheService.Instance.ComputeCacheKey(RootKey, "NotProcessedNotifClickNewsContentItemList");
        private readonly string _notProcessedNotifClickToastListCacheKey = CacheService.Instance.ComputeCacheKey(RootKey, "NotProcessedNotifClickToastList");
        private readonly string _notProcessedMyAppsClickListCacheKey = CacheService.Instance.ComputeCacheKey(RootKey, "NotProcessedMyAppsClickList");
        private readonly string _notProcessedDownloadedMediasListCacheKey = CacheService.Instance.ComputeCacheKey(RootKey, "NotProcessedDownloadedMediasList");
        /// <summary>
        /// Holds the id/ActionContext pair written by SaveActionContextInfo and read back by
        /// SetActionContext. Unlike the other keys, it backs no bag.
        /// </summary>
        private readonly string _externalViewPostTrackingCacheKey = CacheService.Instance.ComputeCacheKey(RootKey, "ExternalViewPostTrackingCacheKey");

        /// <summary>
        /// Every bag stays null until its Load method runs, which is why Initialize must come
        /// first. After that, each bag is the one handed to ConfigResilienceBag for its endpoint,
        /// together with its cache key.
        /// </summary>
        private ConcurrentBag<TrackTileViewedRequest> _notProcessedViewedActionsList;
        private ConcurrentBag<TrackClickRequest> _notProcessedClickActionsList;
        private ConcurrentBag<TrackChannelRequest> _notProcessedChannelActivityList;
        private ConcurrentBag<TrackNotifClickContentRequest> _notProcessedNotifClickContentItemList;
        private ConcurrentBag<TrackNotifClickContentRequest> _notProcessedNotifClickNewsContentItemList;
        private ConcurrentBag<TrackClickToastRequest> _notProcessedNotifClickToastList;
        private ConcurrentBag<TrackClickMyAppsRequest> _notProcessedMyAppsClickList;
        private ConcurrentBag<TrackMediaStatRequest> _notProcessedDownloadedMediasList;

        /// <summary>
        /// Lazily created shared instance using double-checked locking. The outer null test skips
        /// the lock once the instance exists, and the inner test stops two threads that both passed
        /// the outer test from each building one.
        /// </summary>
        public static TrackingService Instance 
        { 
            get 
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        if (_instance == null)
                        {
                            _instance = new TrackingService();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// The channel id most recently set by TrackChannel. TrackClick and TrackTileViewed read it
        /// when they build a request, so their ChannelId reflects the last channel visited.
        /// </summary>
        public Guid? ChannelNavigationTracker { get; set; }
        /// <summary>
        /// Set by SetActionContext and copied into each click request built by the public
        /// TrackClick.
        /// </summary>
        public ActionContextSdo ActionContext { get; set; }

        /// <summary>
        /// The constructor is public, so instances other than Instance can be created. Starting the
        /// tracker at Guid.Empty rather than null means a click with trackChannel true, made before
        /// any TrackChannel call, sends Guid.Empty as its ChannelId.
        /// </summary>
        public TrackingService()
        {
            ChannelNavigationTracker = Guid.Empty;
        }

        /// <summary>
        /// Loads all eight bags concurrently and returns once every load has finished. Each load
        /// either restores the cached list or creates an empty bag, so afterwards no bag is null
        /// unless a cache read threw.
        /// </summary>
        public async Task Initialize()
        {
            await Task.WhenAll(new List<Task>()
            {
                LoadNotProcessedClickActionsList(),
                LoadNotProcessedViewedActionsList(),
                LoadNotProcessedChannelActivityList(),
                LoadNotProcessedNotifClickContentActionsList(),
                LoadNotProcessedNotifNewsContentItemActionsList(),
                LoadNotProcessedNotifClickToastActionsList(),
                LoadNotProcessedMyAppsClickList(),
                LoadNotProcessedDownloadedMediasList()
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Runs the eight flushes concurrently. Each one drains its bag, resends what qualifies and
        /// stores whatever the bag holds once draining ends.
        /// </summary>
        public async Task Flush()
        {
            await Task.WhenAll(new List<Task>()
            {
                FlushNotProcessedClickActionsList(),
                FlushNotProcessedViewedActionsList(),
                FlushNotProcessedChannelActivityList(),
                FlushNotProcessedNotifClickContentActionsList(),
                FlushNotProcessedNotifNewsContentItemActionsList(),
                FlushNotifClickToastActionsList(),
                FlushNotProcessedMyAppsClickList(),
                FlushNotProcessedDownloadedMediasList()
            }).ConfigureAwait(false);
        }

        #region Tracking channels

        /// <summary>
        /// Updates ChannelNavigationTracker for the given channel type, then builds a
        /// ChannelActivity stamped with the UTC time and returns the post's observable. Unlike the
        /// other public Track methods, it does not call Subscribe itself; the caller decides. Any
        /// exception is logged and turned into an empty observable.
        /// </summary>
        public IObservable<TrackChannelResult> TrackChannel(TrackingChannelType channelType, Guid? channelId = null)
        {
            try
            {
                switch (channelType)
                {
                    // The three company channels take their id from the current company. When
                    // there is no current company, the null-conditional access yields null, and
                    // that null is both stored and posted.
                    case TrackingChannelType.MyEltaria:
                        SetChannelTracker(EltariaApp.Instance.CurrentCompany?.MyEltariaIdentifier);
                        break;

                    case TrackingChannelType.News:
                        SetChannelTracker(EltariaApp.Instance.CurrentCompany?.NewsIdentifier);
                        break;

                    case TrackingChannelType.Buzz:
                        SetChannelTracker(EltariaApp.Instance.CurrentCompany?.BuzzIdentifier);
                        break;

                    case TrackingChannelType.Standard:
                        SetChannelTracker(channelId);
                        break;

                    // Search and Category clear the tracker but still post an activity, with a
                    // null ChannelId.
                    case TrackingChannelType.Search:
                        SetChannelTracker(null);
                        break;

                    case TrackingChannelType.Category:
                        SetChannelTracker(null);
                        break;

                    // An unknown type also clears the tracker, but nothing is posted.
                    default:
                        SetChannelTracker(null);
                        return Observable.Empty<TrackChannelResult>();
                }

                // The activity reads ChannelNavigationTracker only after the switch, so it carries
                // the id just set.
                var channelActivity = new ChannelActivity
                {
                    ChannelId = ChannelNavigationTracker,
                    Date = DateTime.UtcNow
                };

                var request = new TrackChannelRequest
                {
                    ObjectToPost = channelActivity,
                    Type = channelType
                };

                return TrackChannel(request);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return Observable.Empty<TrackChannelResult>();
            }
        }

        /// <summary>
        /// Shared by the public TrackChannel and the flush path. RetryPolicyHelper.FormatPath
        /// builds the request path from the route and the request's TryCount, while
        /// ConfigResilienceBag gets the bare route, the channel cache key and the channel bag.
        /// </summary>
        private IObservable<TrackChannelResult> TrackChannel(TrackChannelRequest request)
        {
            return SimpleWebApiHttpClient.Instance.ResilientPost<TrackChannelRequest, TrackChannelResult, ChannelActivity, ControllerResponsePcl>(RetryPolicyHelper.FormatPath("/Channels/PostChannelActivity", request.TryCount), request: request).ConfigResilienceBag<TrackChannelRequest, TrackChannelResult, ChannelActivity, ControllerResponsePcl>("/Channels/PostChannelActivity", _notProcessedChannelActivityListCacheKey, _notProcessedChannelActivityList);
        }

        private void SetChannelTracker(Guid? channelId)
        {
            lock (new object())
            {
                ChannelNavigationTracker = channelId;
            }
        }

        /// <summary>
        /// If the cache holds no list, an empty bag is created so that later Add/TryTake calls have
        /// a target.
        /// </summary>
        private async Task LoadNotProcessedChannelActivityList()
        {
            var cachedList = await CacheService.Instance.GetObjectAsync<List<TrackChannelRequest>>(_notProcessedChannelActivityListCacheKey);

            if (cachedList != null)
            {
                _notProcessedChannelActivityList = new ConcurrentBag<TrackChannelRequest>(cachedList);
            }
            else
            {
                _notProcessedChannelActivityList = new ConcurrentBag<TrackChannelRequest>();
            }
        }

        /// <summary>
        /// TryTake removes each request before it is resent. A request whose TryCount is above 3 is
        /// taken out and not resent, so it leaves the bag for good. For example, a request with
        /// TryCount 4 is dropped, while one with TryCount 3 is posted again.
        /// </summary>
        private async Task FlushNotProcessedChannelActivityList()
        {
            while (!_notProcessedChannelActivityList.IsEmpty)
            {
                if (_notProcessedChannelActivityList.TryTake(out var request) && request.TryCount <= 3)
                {
                    // The stored request is resent as it is, keeping its ChannelId, its date and
                    // its TryCount, and leaving ChannelNavigationTracker untouched.
                    TrackChannel(request).Subscribe();
                }
            }

            // Persists whatever the bag holds when the loop exits, replacing the previously cached
            // list.
            await CacheService.Instance.StoreObjectAsync(_notProcessedChannelActivityList.ToList(), _notProcessedChannelActivityListCacheKey).ConfigureAwait(false);
        }

        /// <summary>
        /// Passed as the retry filter only to the click and viewed posts. The other endpoints call
        /// ResilientPost without a filter.
        /// </summary>
        private bool FilterPostNotFoundException(Exception ex)
        {
            // Careful, here true means that Polly will retry, not the opposite !
            if (EltariaApiErrorCodeHelper.GetApiErrorCode(ex).IsPostNotFound())
            {
                return false;
            }

            return true;
        }
        #endregion

        #region Tracking clicks
        /// <summary>
        /// Logs a click on a post
        /// </summary>
        /// <param name="postId"></param>
        /// <param name="trackChannel">if true will handle the channel opening, otherwise, only the actionType is tracked</param>
        public void TrackClick(Guid postId, bool trackChannel)
        {
            // The request is built inside the task, so ChannelNavigationTracker and ActionContext
            // are read when the task runs, not when TrackClick is called. The method returns
            // without waiting for the task.
            _ = Task.Run(() =>
            {
                TrackClick(new TrackClickRequest
                {
                    ObjectToPost = new ClickAction
                    {
                        PostId = postId,
                        ChannelId = trackChannel ? ChannelNavigationTracker : null,
                        Context = ActionContext
                    }
                });
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Logs a click on a post
        /// </summary>
        /// <param name="request"></param>
        private void TrackClick(TrackClickRequest request)
        {
            // Requests with no payload or an empty PostId are dropped silently, both on first send
            // and during a flush.
            if (request.ObjectToPost == null || request.ObjectToPost.PostId == Guid.Empty)
            {
                return;
            }

            // This post goes through AzureFunctionsHttpClient and uses
            // FilterPostNotFoundException, so a post-not-found error is not retried. The
            // observable is subscribed here, so the request is sent without the caller doing
            // anything.
            AzureFunctionsHttpClient.Instance.ResilientPost<TrackClickRequest, TrackClickResult, ClickAction, ClickResponsePcl>(RetryPolicyHelper.FormatPath("/Actions/Click", request.TryCount), request: request, FilterPostNotFoundException).ConfigResilienceBag<TrackClickRequest, TrackClickResult, ClickAction, ClickResponsePcl>("/Actions/Click", _notProcessedClickActionsListCacheKey, _notProcessedClickActionsList).Subscribe();
        }

        private async Task LoadNotProcessedClickActionsList()
        {
            var cachedList = await CacheService.Instance.GetObjectAsync<List<TrackClickRequest>>(_notProcessedClickActionsListCacheKey).ConfigureAwait(false);

            if (cachedList != null)
            {
                _notProcessedClickActionsList = new ConcurrentBag<TrackClickRequest>(cachedList);
            }
            else
            {
                _notProcessedClickActionsList = new ConcurrentBag<TrackClickRequest>();
            }
        }

        private async Task FlushNotProcessedClickActionsList()
        {
            // Same drain rule as the channel flush: each request is taken out, and only those with
            // TryCount of at most 3 are sent again through the private TrackClick.
            while (!_notProcessedClickActionsList.IsEmpty)
            {
                if (_notProcessedClickActionsList.TryTake(out var request) && request.TryCount <= 3)
                {
                    TrackClick(request);
                }
            }

            await CacheService.Instance.StoreObjectAsync(_notProcessedClickActionsList.ToList(), _notProcessedClickActionsListCacheKey).ConfigureAwait(false);
        }
        #endregion

        #region Tracking Views
        /// <summary>
        /// Logs a view(play) on a post
        /// </summary>
        /// <param name="postId"></param>
        public void TrackTileViewed(Guid postId)
        {
            // Builds a single-id view request stamped with the current UTC time and the current
            // channel tracker, then posts it on a thread-pool task.
            _ = Task.Run(() => {
                PostTrackTileViewed(new TrackTileViewedRequest { ObjectToPost = new ViewedActionSdo { ActionDate = DateTime.UtcNow, ChannelId = ChannelNavigationTracker, PotIds = new List<Guid> { postId }} });
             }).ConfigureAwait(false);
        }

        private void PostTrackTileViewed(TrackTileViewedRequest request)
        {
            if (request.ObjectToPost == null)
            {
                return;
            }

            // Strips empty ids before the emptiness test. For example, [id, Guid.Empty] becomes
            // [id] and is posted, while [Guid.Empty] becomes [] and returns without posting.
            request.ObjectToPost.PotIds.Safe().RemoveAll(i => i == Guid.Empty);

            if (!request.ObjectToPost.PotIds.Any())
            {
                return;
            }

            // AppId and AppVersion are set on every send, including resends from the flush. A
            // resent request therefore carries the app version current at resend time.
            request.ObjectToPost.AppId = ApiKeys.MobileAppGuid;
            request.ObjectToPost.AppVersion = EltariaApp.Instance.CurrentVersion.Version.ToString();

            // Like clicks, views use AzureFunctionsHttpClient with the post-not-found filter.
            AzureFunctionsHttpClient.Instance.ResilientPost<TrackTileViewedRequest, TrackTileViewedResult, ViewedActionSdo, ControllerResponsePcl>(RetryPolicyHelper.FormatPath("/Actions/Viewed", request.TryCount), request:request, FilterPostNotFoundException).ConfigResilienceBag<TrackTileViewedRequest, TrackTileViewedResult, ViewedActionSdo, ControllerResponsePcl>("/Actions/Viewed", _notProcessedViewedActionsListCacheKey, _notProcessedViewedActionsList).Subscribe();
        }

        private async Task LoadNotProcessedViewedActionsList()
        {
            var cachedList = await CacheService.Instance.GetObjectAsync<List<TrackTileViewedRequest>>(_notProcessedViewedActionsListCacheKey).ConfigureAwait(false);

            if (cachedList != null)
            {
                _notProcessedViewedActionsList = new ConcurrentBag<TrackTileViewedRequest>(cachedList);
            }
            else
            {
                _notProcessedViewedActionsList = new ConcurrentBag<TrackTileViewedRequest>();
            }
        }

        private async Task FlushNotProcessedViewedActionsList()
        {
            while (!_notProcessedViewedActionsList.IsEmpty)
            {
                if (_notProcessedViewedActionsList.TryTake(out var request) && request.TryCount <= 3)
                {
                    PostTrackTileViewed(request);
                }
            }

            await CacheService.Instance.StoreObjectAsync(_notProcessedViewedActionsList.ToList(), _notProcessedViewedActionsListCacheKey).ConfigureAwait(false);
        }
        #endregion

        #region Notification

        /// <summary>
        /// The device OS name is recorded as Source. Both ids are checked by the private overload
        /// before anything is posted.
        /// </summary>
        public void TrackNotifClickContentItem(Guid notficationId, Guid postId)
        {
            _ = Task.Run(() => {
                TrackNotifClickContentItem(new TrackNotifClickContentRequest { ObjectToPost = new NotificationContentItem { NotificationId = notficationId, ContentId = postId, Source = EltariaApp.Instance.CurrentDevice.Os.ToString() } });
            }).ConfigureAwait(false);
        }

        private void TrackNotifClickContentItem(TrackNotifClickContentRequest request)
        {
            // Both NotificationId and ContentId must be non-empty. The NotificationId is also part
            // of the route, for both the request path and the resilience route.
            if (request.ObjectToPost == null || request.ObjectToPost.NotificationId == Guid.Empty || request.ObjectToPost.ContentId == Guid.Empty)
            {
                return;
            }

            SimpleWebApiHttpClient.Instance.ResilientPost<TrackNotifClickContentRequest, TrackNotifClickContentResult, NotificationContentItem, Result>(RetryPolicyHelper.FormatPath($"/Notifications/{request.ObjectToPost.NotificationId}/LogClickContentItem", request.TryCount), request:request).ConfigResilienceBag<TrackNotifClickContentRequest, TrackNotifClickContentResult, NotificationContentItem, Result>($"/Notifications/{request.ObjectToPost.NotificationId}/LogClickContentItem", _notProcessedNotifClickContentItemListCacheKey, _notProcessedNotifClickContentItemList).Subscribe();
        }

        private async Task LoadNotProcessedNotifClickContentActionsList()
        {
            var cachedList = await CacheService.Instance.GetObjectAsync<List<TrackNotifClickContentRequest>>(_notProcessedNotifClickContentItemListCacheKey).ConfigureAwait(false);

            if (cachedList != null)
            {
                _notProcessedNotifClickContentItemList = new ConcurrentBag<TrackNotifClickContentRequest>(cachedList);
            }
            else
            {
                _notProcessedNotifClickContentItemList = new ConcurrentBag<TrackNotifClickContentRequest>();
            }
        }

        private async Task FlushNotProcessedNotifClickContentActionsList()
        {
            while (!_notProcessedNotifClickContentItemList.IsEmpty)
            {
                if (_notProcessedNotifClickContentItemList.TryTake(out var request) && request.TryCount <= 3)
                {
                    TrackNotifClickContentItem(request);
                }
            }

            await CacheService.Instance.StoreObjectAsync(_notProcessedNotifClickContentItemList.ToList(), _notProcessedNotifClickContentItemListCacheKey).ConfigureAwait(false);
        }

        public void TrackNotifClickNewsContentItem(Guid notficationId, Guid postId)
        {
            _ = Task.Run(() => {
                TrackNotifClickNewsContentItem(new TrackNotifClickContentRequest { ObjectToPost = new NotificationContentItem { NotificationId = notficationId, ContentId = postId, Source = EltariaApp.Instance.CurrentDevice.Os.ToString() } });
            }).ConfigureAwait(false);
        }

        private void TrackNotifClickNewsContentItem(TrackNotifClickContentRequest request)
        {
            // Only ContentId is checked here. An empty NotificationId still posts, with Guid.Empty
            // in the route.
            if (request.ObjectToPost == null || request.ObjectToPost.ContentId == Guid.Empty)
            {
                return;
            }

            SimpleWebApiHttpClient.Instance.ResilientPost<TrackNotifClickContentRequest, TrackNotifClickContentResult, NotificationContentItem, Result>(RetryPolicyHelper.FormatPath($"/Notifications/{request.ObjectToPost.NotificationId}/LogClickNewsContentItem", request.TryCount), request: request).ConfigResilienceBag<TrackNotifClickContentRequest, TrackNotifClickContentResult, NotificationContentItem, Result>($"/Notifications/{request.ObjectToPost.NotificationId}/LogClickNewsContentItem", _notProcessedNotifClickNewsContentItemListCacheKey, _notProcessedNotifClickNewsContentItemList).Subscribe();
        }

        private async Task LoadNotProcessedNotifNewsContentItemActionsList()
        {
            var cachedList = await CacheService.Instance.GetObjectAsync<List<TrackNotifClickContentRequest>>(_notProcessedNotifClickNewsContentItemListCacheKey).ConfigureAwait(false);

            if (cachedList != null)
            {
                _notProcessedNotifClickNewsContentItemList = new ConcurrentBag<TrackNotifClickContentRequest>(cachedList);
            }
            else
            {
                _notProcessedNotifClickNewsContentItemList = new ConcurrentBag<TrackNotifClickContentRequest>();
            }
        }

        private async Task FlushNotProcessedNotifNewsContentItemActionsList()
        {
            while (!_notProcessedNotifClickNewsContentItemList.IsEmpty)
            {
                if (_notProcessedNotifClickNewsContentItemList.TryTake(out var request) && request.TryCount <= 3)
                {
                    TrackNotifClickNewsContentItem(request);
                }
            }

            await CacheService.Instance.StoreObjectAsync(_notProcessedNotifClickNewsContentItemList.ToList(), _notProcessedNotifClickNewsContentItemListCacheKey).ConfigureAwait(false);
        }

        public void TrackNotifClickToast(Guid notficationId)
        {
            _ = Task.Run(() => {
                TrackNotifClickToast(new TrackClickToastRequest { ObjectToPost = new NotificationAction { NotificationId = notficationId, Source = EltariaApp.Instance.CurrentDevice.Os.ToString() } });
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Public, so callers can submit a prepared toast request directly. The same overload is
        /// reused by FlushNotifClickToastActionsList. A request whose NotificationId is empty is
        /// skipped.
        /// </summary>
        public void TrackNotifClickToast(TrackClickToastRequest request)
        {
            if (request.ObjectToPost == null || request.ObjectToPost.NotificationId == Guid.Empty)
            {
                return;
            }

            SimpleWebApiHttpClient.Instance.ResilientPost<TrackClickToastRequest, TrackClickToastResult, NotificationAction, Result>(RetryPolicyHelper.FormatPath("/Notifications/LogClickToast", request.TryCount), request:request).ConfigResilienceBag<TrackClickToastRequest, TrackClickToastResult, NotificationAction, Result>("/Notifications/LogClickToast", _notProcessedNotifClickToastListCacheKey, _notProcessedNotifClickToastList).Subscribe();
        }

        private async Task LoadNotProcessedNotifClickToastActionsList()
        {
            var cachedList = await CacheService.Instance.GetObjectAsync<List<TrackClickToastRequest>>(_notProcessedNotifClickToastListCacheKey).ConfigureAwait(false);

            if (cachedList != null)
            {
                _notProcessedNotifClickToastList = new ConcurrentBag<TrackClickToastRequest>(cachedList);
            }
            else
            {
                _notProcessedNotifClickToastList = new ConcurrentBag<TrackClickToastRequest>();
            }
        }

        private async Task FlushNotifClickToastActionsList()
        {
            while (!_notProcessedNotifClickToastList.IsEmpty)
            {
                if (_notProcessedNotifClickToastList.TryTake(out var request) && request.TryCount <= 3)
                {
                    TrackNotifClickToast(request);
                }
            }

            await CacheService.Instance.StoreObjectAsync(_notProcessedNotifClickToastList.ToList(), _notProcessedNotifClickToastListCacheKey).ConfigureAwait(false);
        }
        #endregion

        /// <summary>
        /// The given Guid is the whole payload. It is used both as the request body and inside the
        /// /MyApps/{id}/Stats route.
        /// </summary>
        public void TrackMyAppsClick(Guid notficationId)
        {
            _ = Task.Run(() => {
                TrackMyAppsClick(new TrackClickMyAppsRequest { ObjectToPost = notficationId });
            }).ConfigureAwait(false);
        }

        public void TrackMyAppsClick(TrackClickMyAppsRequest request)
        {
            // ObjectToPost is a Guid here, not an object, so the only guard is the Guid.Empty
            // check.
            if (request.ObjectToPost == Guid.Empty)
            {
                return;
            }

            SimpleWebApiHttpClient.Instance.ResilientPost<TrackClickMyAppsRequest, TrackClickMyAppsResult, Guid, ControllerResponsePcl>(RetryPolicyHelper.FormatPath($"/MyApps/{request.ObjectToPost}/Stats", request.TryCount), request:request).ConfigResilienceBag<TrackClickMyAppsRequest, TrackClickMyAppsResult, Guid, ControllerResponsePcl>($"/MyApps/{request.ObjectToPost}/Stats", _notProcessedMyAppsClickListCacheKey, _notProcessedMyAppsClickList).Subscribe();
        }

        private async Task LoadNotProcessedMyAppsClickList()
        {
            var cachedList = await CacheService.Instance.GetObjectAsync<List<TrackClickMyAppsRequest>>(_notProcessedMyAppsClickListCacheKey).ConfigureAwait(false);

            if (cachedList != null)
            {
                _notProcessedMyAppsClickList = new ConcurrentBag<TrackClickMyAppsRequest>(cachedList);
            }
            else
            {
                _notProcessedMyAppsClickList = new ConcurrentBag<TrackClickMyAppsRequest>();
            }
        }

        private async Task FlushNotProcessedMyAppsClickList()
        {
            while (!_notProcessedMyAppsClickList.IsEmpty)
            {
                if (_notProcessedMyAppsClickList.TryTake(out var request) && request.TryCount <= 3)
                {
                    TrackMyAppsClick(request);
                }
            }

            await CacheService.Instance.StoreObjectAsync(_notProcessedMyAppsClickList.ToList(), _notProcessedMyAppsClickListCacheKey).ConfigureAwait(false);
        }

        public void TrackDownloadedMedia(Guid mediaId)
        {
            _ = Task.Run(() => {
                // Always records a Download stat in the MediaDrive context, with no folder.
                TrackDownloadedMedia(new TrackMediaStatRequest { ObjectToPost = new TrackMediaItemStatsRequest { MedId = mediaId, FolderId = null, StatType = AssetStatTypeSdo.Download, StatContext = MediaStatContextSdo.MediaDrive } });
            }).ConfigureAwait(false);
        }

        private void TrackDownloadedMedia(TrackMediaStatRequest request)
        {
            // Only a null payload is rejected. MedId is not checked, and it goes into the route as
            // given.
            if (request.ObjectToPost == null)
            {
                return;
            }

            SimpleWebApiHttpClient.Instance.ResilientPost<TrackMediaStatRequest, TrackMediaStatResult, TrackMediaItemStatsRequest, ControllerResponsePcl>(RetryPolicyHelper.FormatPath($"/Media/{request.ObjectToPost.MedId}/Stats", request.TryCount), request:request).ConfigResilienceBag<TrackMediaStatRequest, TrackMediaStatResult, TrackMediaItemStatsRequest, ControllerResponsePcl>($"/Media/{request.ObjectToPost.MedId}/Stats", _notProcessedDownloadedMediasListCacheKey, _notProcessedDownloadedMediasList).Subscribe();
        }

        private async Task LoadNotProcessedDownloadedMediasList()
        {
            var cachedList = await CacheService.Instance.GetObjectAsync<List<TrackMediaStatRequest>>(_notProcessedDownloadedMediasListCacheKey).ConfigureAwait(false);

            if (cachedList != null)
            {
                _notProcessedDownloadedMediasList = new ConcurrentBag<TrackMediaStatRequest>(cachedList);
            }
            else
            {
                _notProcessedDownloadedMediasList = new ConcurrentBag<TrackMediaStatRequest>();
            }
        }

        private async Task FlushNotProcessedDownloadedMediasList()
        {
            while (!_notProcessedDownloadedMediasList.IsEmpty)
            {
                if (_notProcessedDownloadedMediasList.TryTake(out var request) && request.TryCount <= 3)
                {
                    TrackDownloadedMedia(request);
                }
            }

            await CacheService.Instance.StoreObjectAsync(_notProcessedDownloadedMediasList.ToList(), _notProcessedDownloadedMediasListCacheKey).ConfigureAwait(false);
        }


        #region Context
        /// <summary>
        /// Caches the pair under the external-view key with the CacheDurationInMn.DemiH lifetime.
        /// It then calls SetActionContext, so ActionContext reflects the new pair before this task
        /// completes.
        /// </summary>
        public async Task SaveActionContextInfo(string id, ActionContext actionContextType)
        {
            var contextInfo = new KeyValuePair<string, ActionContext>(id, actionContextType);

            await CacheService.Instance.StoreObjectAsync(contextInfo, _externalViewPostTrackingCacheKey, CacheDurationInMn.DemiH).ConfigureAwait(false);

            await SetActionContext();
        }

        /// <summary>
        /// Rebuilds ActionContext from the cached pair and returns it. With no cached value,
        /// Context becomes Unknown and ContextId is left unset.
        /// </summary>
        public async Task<ActionContextSdo> SetActionContext()
        {
            try
            {
                var context = new ActionContextSdo();

                var contextInfo = await CacheService.Instance.GetObjectAsync<object>(_externalViewPostTrackingCacheKey).ConfigureAwait(false);

                // The cached object is unboxed as KeyValuePair<string, ActionContext>. If it holds
                // any other type, the cast throws and the catch block installs the Unknown
                // fallback.
                var id = contextInfo != null ? ((KeyValuePair<string, ActionContext>)contextInfo).Key : string.Empty;
                var actionContextType = contextInfo != null ? ((KeyValuePair<string, ActionContext>)contextInfo).Value : Eltaria.DataObject.ApiClients.ActionContext.Unknown;

                if (!string.IsNullOrEmpty(id))
                {
                    // The TryParse result is ignored. An id that is not a Guid, such as "abc",
                    // leaves guid at Guid.Empty, and that value is stored as ContextId.
                    Guid.TryParse(id, out Guid guid);

                    context.ContextId = guid;
                }

                context.Context = actionContextType;

                ActionContext = context;

                return context;
            }
            catch (Exception ex)
            {
                // On any failure, the exception is logged and ActionContext is still replaced.
                // Later clicks then carry Context Unknown rather than a stale context.
                AppLogger.Instance.TrackException(ex);
                var fallbackContext = new ActionContextSdo { Context = Eltaria.DataObject.ApiClients.ActionContext.Unknown };
                ActionContext = fallbackContext;
                return fallbackContext;
            }
        } 
        #endregion
    }
}
