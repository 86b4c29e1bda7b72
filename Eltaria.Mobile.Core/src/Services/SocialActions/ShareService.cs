/*
 * Sends share requests for posts to social networks and retries the ones still pending, then turns
 * each result into post updates, messenger broadcasts and toasts; it also records store-share-link
 * requests, fetches share links, sends share-by-mail content and cancels share jobs. A single
 * shared instance holds two concurrent bags of requests not yet processed, one for shares and one
 * for store-share-link requests, and each bag is mirrored in CacheService under its own key.
 * Initialize has to finish before Share, StoreShareLinkSac or any flush method runs, because
 * Initialize is what creates both bags. Share posts through a resilient client, handing a retry
 * filter, the shares bag and callbacks to ConfigResilienceBag; each result goes to
 * HandleShareResponse, which passes failures on to HandleApiError. Flush and
 * FlushNotProcessedSharesByNetwork drain the bags, resend the entries that qualify and write what
 * the bags then hold back to the cache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Eltaria.DataObject.AuthAndRegister;
using Eltaria.DataObject.Share;
using Eltaria.DataObject.SocialActions;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.SocialActions;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Share;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Notifications;
using static Eltaria.Mobile.Core.Services.Notifications.MvxMsgToast;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Resilience.Interfaces;
using Eltaria.Mobile.Core.Services.SocialActions.Models;
using Eltaria.Mobile.Core.ViewModels.SocialNetworks;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Posts;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Share;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using MvvmCross;
using MvvmCross.ViewModels;
using Polly;

namespace Eltaria.Mobile.Core.Services.SocialActions
{
    /// <summary>
    /// Reach the service through Instance, so that every caller shares the same two bags and cache
    /// keys.
    /// </summary>
    public class ShareService : ServiceBase, IResilientService
    {
        public ShareService()
        {
        }

        /// <summary>
        /// Created lazily by Instance and never replaced afterwards.
        /// </summary>
        private static ShareService _instance;
        /// <summary>
        /// Holds share requests waiting to be resent. It stays null until
        /// LoadNotProcessedSharesList runs, and ClearConcurrentBagByNetwork and the flush methods
        /// rebuild it by draining it and re-adding the entries they keep.
        /// </summary>
        private ConcurrentBag<ShareRequest> _notProcessedSharesList { get; set; }
        /// <summary>
        /// Holds store-share-link requests waiting to be resent, and is loaded and flushed the same
        /// way as the shares bag.
        /// </summary>
        private ConcurrentBag<StoreShareLinkSacRequest> _notProcessedStoreShareLinkSacList { get; set; }
        private const string RootKey = nameof(ShareService);
        /// <summary>
        /// Both keys are computed from RootKey through CacheService.Instance when the singleton is
        /// built, so CacheService must already be usable by then.
        /// </summary>
        private readonly string NotProcessedStoreShareLinkSacCacheKey = CacheService.Instance.ComputeCacheKey(RootKey, "NotProcessedStoreShareLinkSacList");
        private readonly string NotProcessedSharesCacheKey = CacheService.Instance.ComputeCacheKey(RootKey, "NotProcessedSharesList");

        private static readonly object Instancelock = new object();
        /// <summary>
        /// Uses double-checked locking: the outer null test skips the lock once the instance
        /// exists, and the inner test stops two threads that both saw null from each creating an
        /// instance.
        /// </summary>
        public static ShareService Instance
        {
            get
            {
                if (_instance is null)
                {
                    lock (Instancelock)
                    {
                        if (_instance is null)
                        {
                            _instance = new ShareService();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// Both bags are loaded from the cache at the same time; a missing cache entry gives an
        /// empty bag rather than null.
        /// </summary>
        public async Task Initialize()
        {
            await Task.WhenAll(new List<Task>
            {
                LoadNotProcessedStoreShareLinkSacActionsList(),
                LoadNotProcessedSharesList()
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Resends what both bags hold at the same time, and completes only when both flushes have
        /// finished and saved their bags back to the cache.
        /// </summary>
        public async Task Flush()
        {
            await Task.WhenAll(new List<Task>()
            {
                FlushNotProcessedStoreShareLinkSacActionsList(),
                FlushNotProcessedSharesList()
            }).ConfigureAwait(false);
        }

        /// <summary>
        /// Given to ResilientPost as exceptionPredicate. It maps the exception to an ApiErrorCode
        /// and returns false for reconnection-needed, daily-limit, scope-needed and
        /// offensive-comment codes, and true for any other code.
        /// </summary>
        private bool FilterExceptionFromPolly(Exception ex)
        {
            ApiErrorCode error = EltariaApiErrorCodeHelper.GetApiErrorCode(ex);
            return !(error.IsReConnectionNeeded()
                    || error.IsDailyLimitReached()
                    || error.IsScopeNeeded()
                    || error.CommentContainsOffensiveWords());
        }

        /// <summary>
        /// Returns at once and does not wait for the server; the outcome is handled later in the
        /// subscription. A silent share shows no toast, and FlushNotProcessedSharesList uses silent
        /// mode when it resends.
        /// </summary>
        public void Share(ShareRequest request, bool isSilentShare = false)
        {
            if (request is null) return;

            // No progress toast is shown for silent shares or for UpdateSchedule requests. The
            // matching dismiss toast in onNext still fires for non-silent UpdateSchedule shares.
            if (!isSilentShare 
                && request?.ObjectToPost?.PostShareMode != Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions.PostShareModePCL.UpdateSchedule)
            {
                // A SCHEDULED request shows the scheduling-in-progress label; every other mode
                // shows the share-in-progress label.
                string progressText = request?.ObjectToPost?.PostShareMode == Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions.PostShareModePCL.SCHEDULED ?
                    EmbeddedResources.Share.TxtScheduleInProgressToastLabel : EmbeddedResources.Share.TxtShareInProgressToastLabel;

                ToastMessagingService.Instance.SendToast(this, ToastMessageType.StayingInfo, progressText, ToastLength.Indefinite);
            }

            // TryCount is folded into the path. Retries wait 3 seconds.
            SimpleWebApiHttpClient.Instance.ResilientPost<ShareRequest, ShareResult, ShareAction, ShareResponsePcl>(RetryPolicyHelper.FormatPath("/Actions/Share", request.TryCount),
                                                                                                                                                            request,
                                                                                                                                                            exceptionPredicate: FilterExceptionFromPolly,
                                                                                                                                                            sleepDurationInSeconds: 3)
                .ConfigResilienceBag<ShareRequest, ShareResult, ShareAction, ShareResponsePcl>("/Actions/Share",
                                               NotProcessedSharesCacheKey,
                                               _notProcessedSharesList,
                existingRequestSelector: new Func<ShareRequest, ShareRequest>(shareRequest => _notProcessedSharesList.Safe().FirstOrDefault(a => a.ObjectToPost?.PostId == shareRequest?.ObjectToPost?.PostId && a.ObjectToPost?.TargetNetworkType == shareRequest?.ObjectToPost?.TargetNetworkType)),
                                                dontAddonPredicateException: new Func<Exception, bool>(error =>
                                                {
                                                    // Daily limit, offensive comment and Unauthorized
                                                    // are passed as dontAddonPredicateException.
                                                    var errorCode = EltariaApiErrorCodeHelper.GetApiErrorCode(error);
                                                    // Returning true here marks daily-limit,
                                                    // offensive-comment and Unauthorized failures for
                                                    // ConfigResilienceBag through its
                                                    // dontAddonPredicateException parameter.
                                                    return errorCode.IsDailyLimitReached() || errorCode.CommentContainsOffensiveWords() || errorCode == ApiErrorCode.Unauthorized;
                                                }),
                                                beforeAddInBagAction: new Action<ShareResult>(result =>
                                                {
                                                    // A result that has an Error records its
                                                    // ApiErrorCode on the request before the request
                                                    // goes into the bag, so FlushNotProcessedSharesList
                                                    // can later skip entries that failed with
                                                    // reconnection-needed or scope-needed codes.
                                                    if (result is not null && result.Error is not null)
                                                    {
                                                        ApiErrorCode apiError = EltariaApiErrorCodeHelper.GetApiErrorCode(result.Error);
                                                        result.Request.ApiErrorCode = apiError;
                                                    }
                                                }))
                .Subscribe(onNext: async (shareResult) =>
                {
                    // Closes the indefinite progress toast that was opened above for non-silent
                    // shares.
                    if (!isSilentShare)
                    {
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.DismissInfo, "Dismiss", ToastLength.Short);
                    }

                    // A server response takes priority over an Error. When both are null, nothing
                    // is handled.
                    if (shareResult?.Response is not null)
                    {
                        SocialActionApiResult apiResult = new()
                        {
                            Succeeded = shareResult.Response.Success,
                            ResponseMessage = shareResult.Response.Message,
                            ScheduleId = shareResult.Response.Id
                        };

                        // Enum.IsDefined with a string checks enum member names, so ResultCode is
                        // mapped only when it matches an ApiErrorCode name exactly; an empty or
                        // unknown code leaves apiResult.ApiErrorCode at its default.
                        if (!shareResult.Response.Success
                            && !string.IsNullOrWhiteSpace(shareResult.Response.ResultCode)
                            && Enum.IsDefined(typeof(ApiErrorCode), shareResult.Response.ResultCode))
                        {
                            apiResult.ApiErrorCode = shareResult.Response.ResultCode.ToEnumSafe<ApiErrorCode>() ?? ApiErrorCode.UnknownError;
                        }

                        // The daily limit is detected from the message text, and it forces failure
                        // even when Response.Success is true, so HandleApiError shows the
                        // daily-limit toast through the DailyLimitsReached flag.
                        if (EltariaApiErrorCodeHelper.IsDailyLimitsReach(shareResult.Response.Message))
                        {
                            apiResult.DailyLimitsReached = true;
                            apiResult.Succeeded = false;
                        }

                        await HandleShareResponse(apiResult, shareResult, isSilentShare);
                    }
                    else
                    {
                        if (shareResult.Error is not null)
                        {
                            // Transport or client errors with no response are turned into a
                            // SocialActionApiResult by the helper and then go through the same
                            // handling.
                            await HandleShareResponse(EltariaApiErrorCodeHelper.GetSocialActionApiResult(shareResult.Error), shareResult, isSilentShare);
                        }
                    }
                });
        }

        /// <summary>
        /// Public so other code can report a share result it already holds. On success it updates
        /// the local post, broadcasts ShareDoneMessage and SocialActionDoneMessage, clears calendar
        /// caches, refreshes share details for scheduled or queued posts, and then shows a toast or
        /// publishes a video-share job; on failure it calls HandleApiError.
        /// </summary>
        public async Task HandleShareResponse(SocialActionApiResult apiResult, ShareResult shareResult, bool isSilentShare = false)
        {
            // Nothing can be reported without the request's ObjectToPost, because the network,
            // post id and share mode all come from it.
            if (apiResult is null
                || shareResult?.Request?.ObjectToPost is null)
            {
                return;
            }

            ShareAction message = shareResult.Request.ObjectToPost;

            // Only PLANNED schedules count as scheduled. Their date is converted in place on the
            // request object, so anything holding the same ShareAction sees the UTC value
            // afterwards.
            bool postIsScheduled = message.ScheduledInfo is not null && message.ScheduledInfo.State == ScheduledStateSdo.PLANNED;
            if (postIsScheduled)
            {
                message.ScheduledInfo.ScheduleDate = message.ScheduledInfo.ScheduleDate.ToUniversalTime();
            }

            // Reads the post without forcing a refresh. A null post skips the local update but
            // still publishes ShareDoneMessage with the request's own mode and schedule.
            var post = await Core.Services.Posts.PostService.Instance.GetByIdAsync(message.PostId, CancellationToken.None, forceRefresh: false);

            if (apiResult.Succeeded)
            {
                if (post is not null)
                {
                    PostShareModePCL shareMode;
                    ScheduleInfoSdo scheduleInfo;

                    // For UpdateSchedule the post is fetched again from the server, and the new
                    // schedule for this network is found under the network name used as the
                    // WallIsScheduledOn key.
                    if (message.PostShareMode == PostShareModePCL.UpdateSchedule)
                    {
                        var fullPost = await Core.Services.Posts.PostService.Instance.GetByIdAsync(post.Id, CancellationToken.None, forceRefresh: true);
                        if (fullPost is not null)
                        {
                            scheduleInfo = fullPost.WallIsScheduledOn.FirstOrDefault(s => s.Key == message.TargetNetworkType.ToString()).Value;
                            // When the refreshed post still has a schedule for this network, the
                            // mode reported becomes SCHEDULED; when it has none, the mode stays
                            // UpdateSchedule and scheduleInfo is null.
                            shareMode = scheduleInfo is not null ? PostShareModePCL.SCHEDULED : PostShareModePCL.UpdateSchedule;

                            post.SetPostShareMode(message.TargetNetworkType, scheduleInfo, shareMode);
                            await SocialActionUpdaterService.Instance.UpdatePostAfterSocialActionAsync(fullPost);
                        }
                        else
                        {
                            // If the forced refresh returns nothing, the request's own mode and
                            // schedule are applied to the cached post.
                            shareMode = message.PostShareMode;
                            scheduleInfo = message.ScheduledInfo;

                            post.SetPostShareMode(message.TargetNetworkType, message.ScheduledInfo, message.PostShareMode);
                            await SocialActionUpdaterService.Instance.UpdatePostAfterSocialActionAsync(post);
                        }
                    }
                    else
                    {
                        if (message.PostShareMode == PostShareModePCL.ADD_TO_QUEUE)
                        {
                            shareMode = message.PostShareMode;

                            // For queued shares the server decides the slot, so the schedule is
                            // built from the response's id, date, comment and state. It is also
                            // stored back on the request so the scheduled-info handling further
                            // down sees it.
                            scheduleInfo = message.ScheduledInfo = new ScheduleInfoSdo
                            {
                                Id = shareResult.Response.Id,
                                ScheduleDate = shareResult.Response.ScheduleDate,
                                Comment = shareResult.Response.Comment,
                                State = shareResult.Response.State,
                                ScheduledOn = message.TargetNetworkType,
                                IsEndorsementEnabled = message.IsEndorsementChecked,
                                IsPostAsYourOwn = message.IsPostAsYourOwn,
                                PostSocContentId = message.PostsocContentId
                            };

                            post.SetPostShareMode(message.TargetNetworkType,
                                                    scheduleInfo,
                                                    message.PostShareMode);

                            await SocialActionUpdaterService.Instance.UpdatePostAfterSocialActionAsync(post);
                        }
                        else
                        {
                            // NOW and SCHEDULED shares, like any other mode, use the request's own
                            // schedule as it is.
                            shareMode = message.PostShareMode;
                            scheduleInfo = message.ScheduledInfo;

                            post.SetPostShareMode(message.TargetNetworkType, message.ScheduledInfo, message.PostShareMode);

                            await SocialActionUpdaterService.Instance.UpdatePostAfterSocialActionAsync(post);
                        }
                    }

                    // ShareMode and ScheduleInfos carry the values worked out above, so for
                    // UpdateSchedule they reflect the server's refreshed post rather than the
                    // request.
                    EltariaMvxMessenger.Instance.Publish(new ShareDoneMessage(this)
                    {
                        TargetNetworkType = message.TargetNetworkType,
                        PostId = message.PostId,
                        ShareMode = shareMode,
                        ScheduleInfos = scheduleInfo
                    });
                }
                else
                {
                    EltariaMvxMessenger.Instance.Publish(new ShareDoneMessage(this)
                    {
                        TargetNetworkType = message.TargetNetworkType,
                        PostId = message.PostId,
                        ShareMode = message.PostShareMode,
                        ScheduleInfos = message.ScheduledInfo
                    });
                }

                // Clears every cached entry whose key contains "Calendar", since any successful
                // share may change scheduled content.
                await CacheService.Instance.ClearCacheThatContainsKeys(new List<string>
                {
                    "Calendar",
                });

                EltariaMvxMessenger.Instance.Publish(new SocialActionDoneMessage(this));

                // Applies to PLANNED schedules and to queued shares. The schedule id from the
                // response is copied onto the request, and the post's share details for this
                // network are refetched with a forced refresh.
                if (postIsScheduled || message.PostShareMode == PostShareModePCL.ADD_TO_QUEUE)
                {
                    if (message.ScheduledInfo is not null)
                    {
                        message.ScheduledInfo.Id = apiResult.ScheduleId;
                    }

                    await Core.Services.Posts.PostService.Instance.GetShareDetails(new PostShareDetailRequestPcl
                    {
                        PotId = message.PostId,
                        TargetNetwork = message.TargetNetworkType
                    }, CancellationToken.None, forceRefresh: true);
                }

                // A response with a video payload publishes a ShareWorkerMessage to track the job
                // and shows no result toast, even for non-silent shares.
                if (shareResult.Response.VideoSharePayload is not null)
                {
                    EltariaMvxMessenger.Instance.Publish<ShareWorkerMessage>(new ShareWorkerMessage(this)
                    {
                        JobId = shareResult.Response.VideoSharePayload.JobId,
                        JobTitle = shareResult.Response.VideoSharePayload.PostTitle,
                        Progress = shareResult.Response.VideoSharePayload.Progress,
                        State = shareResult.Response.VideoSharePayload.State,
                        TargetNetwork = shareResult.Response.VideoSharePayload.NetworkName,
                        EditDate = shareResult.Response.VideoSharePayload.EditedAt
                    });
                }
                else
                {
                    string toastResponseMessage = string.Empty;
                    if (!isSilentShare)
                    {
                        // Modes not listed here leave the text empty, and the toast is still sent
                        // with that empty text.
                        switch (message.PostShareMode)
                        {
                            case PostShareModePCL.NOW:
                            case PostShareModePCL.SCHEDULED:
                            case PostShareModePCL.UpdateSchedule:
                                toastResponseMessage = shareResult.Response.Message;
                                break;
                            // The queue toast fills in the server's schedule date through
                            // ToLiveDisplay, lowercased for use inside the label.
                            case PostShareModePCL.ADD_TO_QUEUE:
                                toastResponseMessage = string.Format(EmbeddedResources.Share.TxtAddToQueueToastLabel, shareResult.Response.ScheduleDate.ToLiveDisplay().ToLower());
                                break;
                        }

                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, toastResponseMessage, ToastLength.Short);
                    }
                }
            }
            else
            {
                // Failures pass on the network and the whole result so HandleApiError can navigate
                // to reconnection and purge the queue for that network.
                await HandleApiError(apiResult.ApiErrorCode, message.TargetNetworkType, shareResult, apiResult, isSilentShare);
            }
        }

        /// <summary>
        /// The branches are checked in order, and only the first match runs. Any exception thrown
        /// inside, including one from navigation, is swallowed and the method simply returns.
        /// </summary>
        private async Task HandleApiError(ApiErrorCode error, SocialNetworkNameSdo targetNetwork, ShareResult shareResult, SocialActionApiResult apiResult = null, bool isSilentShare = false)
        {
            try
            {
                // Unhandled network exceptions show the response message as it is, ahead of every
                // code-based branch.
                if(error == ApiErrorCode.UnhandledNetworkException)
                {
                    if (!isSilentShare)
                    {
                        ToastMessagingService.Instance.SendToast(this,
                                                             ToastMessageType.Warning,
                                                             apiResult.ResponseMessage,
                                                             length: ToastLength.Long);
                    }
                }
                else if (error.IsDailyLimitReached() || (apiResult?.DailyLimitsReached ?? false))
                {
                    // Either the code or the DailyLimitsReached flag set from the message text
                    // leads here, and the network name is shown with its first letter in upper
                    // case.
                    if (!isSilentShare)
                    {
                        ToastMessagingService.Instance.SendToast(this,
                                                             ToastMessageType.Warning,
                                                             string.Format(EmbeddedResources.Share.TxtDailyLimitReachedLabel, targetNetwork.ToString().ToFirstLetterUpperCase()),
                                                             length: ToastLength.Long);
                    }
                }
                else if (error.IsReConnectionNeeded())
                {
                    // Opens the reconnect screen in Reconnection mode with the failed request, and
                    // waits for the result of that navigation.
                    var shouldRetryResult = await NavigationService.Instance.Navigate<SocialNetworkReconnectViewModel, SocialNetworkReconnectViewModel.Navigation, EnumResult>(
                                                        SocialNetworkReconnectViewModel.Navigation.Create(targetNetwork.ToAccessProvider(), SocialAuthorizationMode.Reconnection, false, shareResult.Request));
                    // Only an explicit Cancel drops the queued shares for this network; any other
                    // result leaves the bag unchanged.
                    if (shouldRetryResult.Value == Core.Services.Navigation.NavigationResults.SimpleResultType.Cancel)
                    {
                        if (!isSilentShare)
                        {
                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, EmbeddedResources.Share.TxtSocialReconnectCancelledLabel, length: ToastLength.Long); 
                        }

                        await ClearConcurrentBagByNetwork(targetNetwork);
                    }
                }
                else if (error.IsScopeNeeded())
                {
                    // The InstagramBusinessAccountNeeded code switches the provider to
                    // InstagramBusiness; every other scope code uses the provider mapped from the
                    // target network.
                    AccessProviderTypeSdo provider = error == ApiErrorCode.InstagramBusinessAccountNeeded ?
                                                            AccessProviderTypeSdo.InstagramBusiness :
                                                            targetNetwork.ToAccessProvider();

                    // The third argument is true only when the provider chosen is
                    // InstagramBusiness, which is compared by its integer value.
                    var shouldRetryResult = await NavigationService.Instance.Navigate<SocialNetworkReconnectViewModel, SocialNetworkReconnectViewModel.Navigation, EnumResult>(
                                                        SocialNetworkReconnectViewModel.Navigation.Create(provider, SocialAuthorizationMode.Scope, (int)provider == (int)AccessProviderTypeSdo.InstagramBusiness, shareResult.Request));
                    if (shouldRetryResult.Value == Core.Services.Navigation.NavigationResults.SimpleResultType.Cancel)
                    {
                        if (!isSilentShare)
                        {
                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, EmbeddedResources.Share.TxtSocialReconnectCancelledLabel, length: ToastLength.Long); 
                        }

                        await ClearConcurrentBagByNetwork(targetNetwork);
                    }
                }
                else if (error.CommentContainsOffensiveWords())
                {
                    // Offensive comments only show a warning. These codes are the ones Share
                    // excludes from its retry filter.
                    if (!isSilentShare)
                    {
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, EmbeddedResources.Share.TxtCommentIsInappropriate, length: ToastLength.Long); 
                    }
                }
                else if (error != ApiErrorCode.UnknownError)
                {
                    if (!isSilentShare)
                    {
                        // Any other known code is shown through its EnumCodes text.
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, EnumCodes.GetApiError(error), length: ToastLength.Long); 
                    }
                }
                else
                {
                    // UnknownError falls back to the server message when there is one, and to a
                    // generic label otherwise.
                    if (!string.IsNullOrWhiteSpace(apiResult?.ResponseMessage))
                    {
                        if (!isSilentShare)
                        {
                            ToastMessagingService.Instance.SendToast(this,
                                                            ToastMessageType.Warning,
                                                            apiResult.ResponseMessage,
                                                            length: ToastLength.Long);
                        }
                    }
                    else
                    {
                        if (!isSilentShare)
                        {
                            ToastMessagingService.Instance.SendToast(this,
                                                                ToastMessageType.Warning,
                                                                EmbeddedResources.Share.TxtShareUnknownErrorLabel,
                                                                length: ToastLength.Long); 
                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        /// <summary>
        /// Drains the bag completely and re-adds only the requests for other networks. Requests
        /// without an ObjectToPost are dropped along with those for the given network, and the
        /// result is saved to the cache.
        /// </summary>
        private async Task ClearConcurrentBagByNetwork(SocialNetworkNameSdo socialNetwork)
        {
            List<ShareRequest> keptRequests = new List<ShareRequest>();

            // TryTake has to be repeated until the bag is empty because a ConcurrentBag cannot
            // remove chosen items; kept items are collected first and added back afterwards.
            while (!_notProcessedSharesList.IsEmpty)
            {
                _notProcessedSharesList.TryTake(out ShareRequest action);

                if (action?.ObjectToPost is not null && action.ObjectToPost.TargetNetworkType != socialNetwork)
                {
                    keptRequests.Add(action);
                }
            }

            foreach (var actionToAddBag in keptRequests)
            {
                _notProcessedSharesList.Add(actionToAddBag);
            }

            await CacheService.Instance.StoreObjectAsync(_notProcessedSharesList.ToList(), NotProcessedSharesCacheKey, caller: nameof(ClearConcurrentBagByNetwork)).ConfigureAwait(false);
        }

        /// <summary>
        /// Replaces the bag instance rather than adding to it, so any reference to the previous bag
        /// no longer sees new entries.
        /// </summary>
        private async Task LoadNotProcessedSharesList()
        {
            var notProcessedSharesList = await CacheService.Instance.GetObjectAsync<List<ShareRequest>>(NotProcessedSharesCacheKey, nameof(LoadNotProcessedSharesList)).ConfigureAwait(false);

            if (notProcessedSharesList is not null)
            {
                _notProcessedSharesList = new ConcurrentBag<ShareRequest>(notProcessedSharesList);
            }
            else
            {
                _notProcessedSharesList = new ConcurrentBag<ShareRequest>();
            }
        }

        private async Task FlushNotProcessedSharesList()
        {
            // The retry count is logged before the draining below empties the bag.
            if (_notProcessedSharesList.Count > 0)
            {
                Dictionary<string, string> metrics = new()
                {
                    { "ShareNumberToRetry", _notProcessedSharesList.Count.ToString() }
                };

                AppLogger.Instance.TrackEvent("Retry shares", metrics);
            }

            while (!_notProcessedSharesList.IsEmpty)
            {
                // Each request is taken out once. It is resent silently only when TryCount is at
                // most 3 and its stored error code, if any, is neither reconnection-needed nor
                // scope-needed; for example a TryCount of 3 is resent and a TryCount of 4 is
                // dropped.
                if (_notProcessedSharesList.TryTake(out ShareRequest action)
                    && action.TryCount <= 3
                    && (action.ApiErrorCode is null
                        || (!action.ApiErrorCode.Value.IsReConnectionNeeded()
                            && !action.ApiErrorCode.Value.IsScopeNeeded())))
                {
                    // Sending again goes through Share, which passes the shares bag to
                    // ConfigResilienceBag, so a request that fails again can be added back under
                    // the same rules.
                    Share(action, true);
                }
            }

            // Saves whatever the bag holds once draining ends, so dropped requests leave the
            // cached list.
            await CacheService.Instance.StoreObjectAsync(_notProcessedSharesList.ToList(), NotProcessedSharesCacheKey, caller: nameof(FlushNotProcessedSharesList)).ConfigureAwait(false);

        }

        /// <summary>
        /// Resends, not silently, the pending shares for one network, while keeping those for other
        /// networks in the bag. Requests with TryCount above 3 are dropped whatever their network.
        /// </summary>
        public async Task FlushNotProcessedSharesByNetwork(SocialNetworkNameSdo targetNetwork)
        {
            List<ShareRequest> otherNetworkActions = new List<ShareRequest>();

            while (!_notProcessedSharesList.IsEmpty)
            {
                if (_notProcessedSharesList.TryTake(out ShareRequest action)
                    && action.TryCount <= 3)
                {
                    // A null ObjectToPost makes the left side null, which never equals
                    // targetNetwork, so such requests are kept with the other networks.
                    if (action.ObjectToPost?.TargetNetworkType != targetNetwork)
                    {
                        otherNetworkActions.Add(action);
                    }
                    else
                    {
                        // Task.Run only waits until Share has started the post and subscribed; the
                        // server round trip continues after this await returns.
                        await Task.Run(() => Share(action));
                    }
                }
            }

            // Other-network requests go back in only after draining ends, which keeps the while
            // loop from taking them again.
            foreach (var otherNetworkAction in otherNetworkActions)
            {
                _notProcessedSharesList.Add(otherNetworkAction);
            }

            await CacheService.Instance.StoreObjectAsync(_notProcessedSharesList.ToList(), NotProcessedSharesCacheKey, caller: nameof(FlushNotProcessedSharesByNetwork)).ConfigureAwait(false);
        }
        #region STORE SHARE LINK LOGIC
        /// <summary>
        /// Fire-and-forget: it uses the default retry filter, and the empty Subscribe discards the
        /// result, so the only lasting effect comes from the resilience bag settings.
        /// </summary>
        public void StoreShareLinkSac(StoreShareLinkSacRequest request)
        {
            SimpleWebApiHttpClient.Instance
                             .ResilientPost<StoreShareLinkSacRequest, StoreShareLinkSacResult, StoreShareLinkSacRequestPcl, ControllerResponsePcl>(RetryPolicyHelper.FormatPath("/Share/StoreShareLinkSac", request.TryCount), request, sleepDurationInSeconds: 3)
                             .ConfigResilienceBag<StoreShareLinkSacRequest, StoreShareLinkSacResult, StoreShareLinkSacRequestPcl, ControllerResponsePcl>("/Share/StoreShareLinkSac", NotProcessedStoreShareLinkSacCacheKey, _notProcessedStoreShareLinkSacList).Subscribe();
        }

        private async Task LoadNotProcessedStoreShareLinkSacActionsList()
        {
            var notProcessedStoreShareLinkList = await CacheService.Instance.GetObjectAsync<List<StoreShareLinkSacRequest>>(NotProcessedStoreShareLinkSacCacheKey, nameof(LoadNotProcessedStoreShareLinkSacActionsList)).ConfigureAwait(false);

            // A missing cache entry gives an empty bag, so the flush below never has to deal with
            // null.
            _notProcessedStoreShareLinkSacList = notProcessedStoreShareLinkList is not null ? new ConcurrentBag<StoreShareLinkSacRequest>(notProcessedStoreShareLinkList) : new ConcurrentBag<StoreShareLinkSacRequest>();
        }

        private async Task FlushNotProcessedStoreShareLinkSacActionsList()
        {
            while (!_notProcessedStoreShareLinkSacList.IsEmpty)
            {
                // Unlike the shares flush, there is no error-code filter; any request with
                // TryCount at most 3 is posted again and the others are dropped.
                if (_notProcessedStoreShareLinkSacList.TryTake(out StoreShareLinkSacRequest action) && action.TryCount <= 3)
                {
                    StoreShareLinkSac(action);
                }
            }

            // Persists the bag's contents once draining ends, as the shares flush does.
            await CacheService.Instance.StoreObjectAsync(_notProcessedStoreShareLinkSacList.ToList(), NotProcessedStoreShareLinkSacCacheKey, caller: nameof(FlushNotProcessedStoreShareLinkSacActionsList)).ConfigureAwait(false);
        }

        /// <summary>
        /// Any exception is logged and turned into a null result, so callers have to check for
        /// null.
        /// </summary>
        public async Task<ShareGetShareLinkResponsePcl> GetShareLink(GetShareLinkRequestPcl request)
        {
            try
            {
                return await WebApiHttpClient.Instance.PostAsync<ShareGetShareLinkResponsePcl>("/Share/GetShareLink", request);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return null;
            }
        }

        /// <summary>
        /// Exceptions from the post request are not caught here and reach the caller. It returns
        /// false when the server gives no response or reports failure, and true after the mail
        /// content has been handed on.
        /// </summary>
        public async Task<bool> ShareByMailAsync(Guid postId, Guid? channelId, ShareByMailLinkTypeSdo type)
        {
            ShareByMailRequestPcl request = new()
            {
                PotId = postId,
                ChannelId = channelId,
                LinkType = type
            };

            var response = await WebApiHttpClient.Instance.PostAsync<ShareByMailResponsePcl>("/Share/ShareByMail", request);

            // This message is published with false before the response is checked, so it goes out
            // whether the call succeeded or not.
            EltariaMvxMessenger.Instance.Publish(new ReportUgcShareLinkRetrieveMessage(this, false));

            if (response is null || response?.Success == false)
            {
                return false;
            }

            // Subject and body may be null when ShareByMailContent is missing; they are passed to
            // SendEmail as they are.
            await XService.Instance.UtilitiesClient.SendEmail(response.ShareByMailContent?.Subject, response.ShareByMailContent?.Body, null, true);

            return true;
        }
        #endregion STORE SHARE LINK LOGIC

        /// <summary>
        /// Sends a DELETE for the job id and reports success only when the server response says so.
        /// </summary>
        public async Task<bool> CancelShareJob(Guid jobId)
        {
            var result = await WebApiHttpClient.Instance.DeleteAsync<ControllerResponsePcl>($"/Share/Job/{jobId}");

            // A null response counts as a failed cancellation.
            return result?.Success ?? false;
        }
    }
}
