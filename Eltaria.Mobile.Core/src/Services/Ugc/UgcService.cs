/*
 * Publishes user-created posts of four kinds (media, link, idea and quick poll) to the Web API,
 * and keeps the drafts, retry list and failed-post list that surround them. Publish messages
 * arrive through the messenger subscription and go to PublishUgcMessage. That method admits one
 * caller at a time through a semaphore, queues the post and, when no post is in flight, takes one
 * from ProcessUgcQueue and dispatches it by PublishType. Media and link posts upload their files,
 * and the upload callbacks lead to the Finalize methods. Idea and poll posts are submitted
 * directly. Every outcome ends in ProcessAfterUpload, which clears the post or moves it to the
 * persisted retry or failed list, and Flush later replays the retry list through
 * QueueRetryHandler. Publishing returns early until Initialize has created the queue.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Ugc;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Content;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Ugc;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Constants.Timeline;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Ugc;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using Eltaria.DataObject.Content;
using Eltaria.DataObject.Content.UserContent;
using Eltaria.DataObject.User.Limit;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Constants;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.IosExtensionManager;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Models.Constants.App;
using Eltaria.Mobile.Common.Models.Errors;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Models.User.Location;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Networks;
using Eltaria.Mobile.Core.CrossPlugins.Upload;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Bookmark;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.MessageBus.Messages.Bookmark;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Location;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Resilience.Interfaces;
using Eltaria.Mobile.Core.Services.Settings;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Ugc.QuickPoll;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.EmbeddedResources.DataModels.Settings;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.Services.Ugc
{
    /// <summary>
    /// Process-wide service reached through Instance; its flags, progress view model, current
    /// publication id and error field are shared by every publish attempt, the upload callbacks and
    /// the retry flush.
    /// </summary>
    public class UgcService : ServiceBase, IResilientService
    {
        #region Cache key constants
        /// <summary>
        /// First part passed to ComputeCacheKey for the drafts, both persisted publication lists
        /// and the settings and URL-info caches, so these entries share one root.
        /// </summary>
        const string RootCacheKey = "Ugc";
        const string UgcDraftKey = "UgcAutoDraft";
        const string UgcQuickPollDraftKey = "UgcQuickPollDraft";
        /// <summary>
        /// Unlike the other names, this one is passed to ClearCacheAsync as it stands, without the
        /// root, after each successful submission.
        /// </summary>
        const string ContentsCacheKey = "UgcContent";
        /// <summary>
        /// Second part of the cache key for the retry list that _notProcessedUgcPublicationList
        /// mirrors.
        /// </summary>
        const string NotProcessedUgcPublicationCacheKey = "NotProcessedUgcPublicationList";
        /// <summary>
        /// Second part of the cache key for the failed-post list that _savedFailedUgcs mirrors.
        /// </summary>
        const string SavedFailedUgcPublicationCacheKey = "SavedFailedUgcPublicationList";
        #endregion

        #region Fields

        /// <summary>
        /// Token from the constructor's subscription; MvvmCross messenger subscriptions stay alive
        /// only while their token is referenced, so this field keeps the publish handler
        /// registered.
        /// </summary>
        readonly MvxSubscriptionToken _publishUgcToken;
        static readonly object Instancelock = new object();
        static UgcService _instance;
        /// <summary>
        /// Lets one ProcessAfterUpload run at a time, so outcomes reported at once by several
        /// upload callbacks of the same post are handled one after another.
        /// </summary>
        static SemaphoreSlim _postUploadSemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Lets one PublishUgcMessage call run at a time, from the check of the queue to the
        /// dispatch of the taken post. Because it is static, every instance shares it.
        /// </summary>
        static SemaphoreSlim _ugcQueueSemaphore = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Retries that FlushNotProcessedUgcPublications took out of the retry list while their
        /// delay had not yet elapsed; they are written back once the flush ends.
        /// </summary>
        List<PublishUgcMessage> _ignoredRetries;
        /// <summary>
        /// Holds either a server message string or an error-code object (ApiError or a
        /// CoreErrorCode value). ProcessAfterUpload and ShowErrorMessage read it, and
        /// ProcessAfterUpload sets it back to null after handling each failure.
        /// </summary>
        object _errorMessage { get; set; }
        #endregion

        #region Properties

        /// <summary>
        /// Id of the post whose upload is running, or Guid.Empty when none is. The retry flush
        /// skips the post with this id.
        /// </summary>
        public Guid CurrentUgcPublicationId { get; private set; }
        /// <summary>
        /// Retry list, mirrored to the cache under the not-processed key. Code that edits it builds
        /// a new bag from a copied list and assigns that bag, rather than changing the old bag.
        /// </summary>
        ConcurrentBag<PublishUgcMessage> _notProcessedUgcPublicationList { get; set; }
        /// <summary>
        /// Posts waiting for their turn; created by Initialize. A ConcurrentBag has no order, so
        /// the next post taken is not necessarily the oldest.
        /// </summary>
        public ConcurrentBag<PublishUgcMessage> ProcessUgcQueue { get; set; }
        /// <summary>
        /// Set when PublishUgcMessage takes a post from the queue. It is cleared by
        /// ProcessAfterUpload or by the early exits of PublishUgcMessage; while it is set, new
        /// posts are only queued.
        /// </summary>
        public bool IsProcessingQueue { get; set; }
        /// <summary>
        /// Keeps FlushNotProcessedUgcPublications from starting again while a flush is running.
        /// </summary>
        public bool IsProcessingRetries { get; set; }
        /// <summary>
        /// Set while a media post is being finalized, so that later upload callbacks of the same
        /// post do not start a second finalization.
        /// </summary>
        bool _isFinishingUgcCreation { get; set; }
        /// <summary>
        /// This class only clears this flag, after media finalization or on a failed upload. Flush
        /// does nothing while it is set.
        /// </summary>
        public bool IsCreatingUGC { get; set; }
        /// <summary>
        /// Number of images counted for the current media post. DoUgcCreation finalizes the post
        /// only once DidUploadImagesCount reaches it.
        /// </summary>
        int _maxImagesToProcess { get; set; }
        /// <summary>
        /// Posts given up on, persisted under the failed key. New entries are refused once the
        /// count reaches GlobalConstants.UgcFailedNumberLimit.
        /// </summary>
        public List<PublishUgcMessage> _savedFailedUgcs { get; set; }
        /// <summary>
        /// Replaced with a new instance at each progress step and sent in
        /// ReportUgcCreationProgressMessage. Before a new upload the old instance is zeroed, so
        /// anything still holding it reads 0 bytes.
        /// </summary>
        public UploadProgressViewModel UploadProgressViewModel { get; set; }
        /// <summary>
        /// Supplies the token passed to PrepareBackgroundUpload. The link and media publish methods
        /// create a new source for each attempt.
        /// </summary>
        public CancellationTokenSource UgcCreationCancellationTokenSource { get; private set; }

        public static UgcService Instance
        {
            // Double-checked creation: the outer null test skips the lock once the instance
            // exists, and the ?? inside the lock stops two threads that both passed the outer test
            // from each creating one.
            get
            {
                if (_instance == null)
                {
                    lock (Instancelock)
                    {
                        _instance = _instance ?? new UgcService();
                    }
                }
                return _instance;
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Each instance subscribes itself, and messages are delivered on a thread-pool thread, so
        /// publishing runs off the UI thread.
        /// </summary>
        public UgcService()
        {
            EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<PublishUgcMessage>(ref _publishUgcToken, OnPublishUgcMessageReceived);
        }


        /// <summary>
        /// An async void handler, because the messenger wants an Action. PublishUgcMessage catches
        /// its own exceptions, so none escape from here.
        /// </summary>
        async void OnPublishUgcMessageReceived(PublishUgcMessage message)
        {
            await PublishUgcMessage(message);
        }

        /// <summary>
        /// Clears the current publication id and replaces the queue with an empty one, dropping
        /// anything queued before. It then loads the failed list and the retry list from the cache
        /// at the same time.
        /// </summary>
        public async Task Initialize()
        {
            CurrentUgcPublicationId = Guid.Empty;
            ProcessUgcQueue = new ConcurrentBag<PublishUgcMessage>();
            await Task.WhenAll(new List<Task> { LoadFailedUgcPublicationsList(), LoadNotProcessedUgcPublicationsList() }).ConfigureAwait(false);
        }
        #endregion

        #region UGC Save Auto Drafts

        /// <summary>
        /// A null draft is ignored, so the draft stored before stays in the cache. Every draft is
        /// stored under the same key, so a new save replaces the previous one.
        /// </summary>
        public async Task SaveAutoDraft(UgcDraftModel ugcDraftModel)
        {
            if (ugcDraftModel == null)
            {
                return;
            }

            var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, UgcDraftKey);
            await CacheService.Instance.StoreObjectAsync(ugcDraftModel, key, CacheDurationInMn.None);
        }

        /// <summary>
        /// A cache read that throws is logged and turned into null, so callers see the same result
        /// as when no draft exists.
        /// </summary>
        public async Task<UgcDraftModel> LoadAutoDraft()
        {
            UgcDraftModel ugcDraftModel;
            try
            {
                var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, UgcDraftKey);
                ugcDraftModel = await CacheService.Instance.GetObjectAsync<UgcDraftModel>(key);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                ugcDraftModel = null;
            }
            return ugcDraftModel;
        }

        /// <summary>
        /// Besides clearing the cached draft, resets the shared MentionBox unless the caller passes
        /// false.
        /// </summary>
        public async Task RemoveAutoDraft(bool resetMentions = true)
        {
            var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, UgcDraftKey);
            await CacheService.Instance.ClearCacheAsync(key).ConfigureAwait(false);
            if (resetMentions)
            {
                MentionBox.Instance.Reset();
            }
        }
        #endregion

        #region Ugc QuickPoll Auto Draft

        /// <summary>
        /// Same scheme as SaveAutoDraft but under its own key, so a quick-poll draft and a regular
        /// draft can exist side by side.
        /// </summary>
        public async Task SaveAutoDraftQuickPoll(UgcQuickPollDraftModel ugcQickPollDraftModel)
        {
            if (ugcQickPollDraftModel == null)
            {
                return;
            }

            var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, UgcQuickPollDraftKey);
            await CacheService.Instance.StoreObjectAsync(ugcQickPollDraftModel, key, CacheDurationInMn.None);
        }

        /// <summary>
        /// Read errors are logged and turned into null, as in LoadAutoDraft.
        /// </summary>
        public async Task<UgcQuickPollDraftModel> LoadCurrentDraftQuickPoll()
        {
            UgcQuickPollDraftModel quickPoll;
            try
            {
                var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, UgcQuickPollDraftKey);
                quickPoll = await CacheService.Instance.GetObjectAsync<UgcQuickPollDraftModel>(key);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                quickPoll = null;
            }
            return quickPoll;
        }

        /// <summary>
        /// Clears only the quick-poll draft; unlike RemoveAutoDraft it does not touch the mention
        /// box.
        /// </summary>
        public async Task RemoveCurrentDraftQuickPoll()
        {
            var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, UgcQuickPollDraftKey);
            await CacheService.Instance.ClearCacheAsync(key).ConfigureAwait(false);
        }
        #endregion

        #region Ugc Failed Publication

        /// <summary>
        /// Reloads from the cache on every call, replacing the in-memory list, and returns that
        /// same list object rather than a copy.
        /// </summary>
        public async Task<List<PublishUgcMessage>> GetFailedUGCs()
        {
            await LoadFailedUgcPublicationsList();
            return _savedFailedUgcs;
        }

        /// <summary>
        /// A missing cache entry gives an empty list, so _savedFailedUgcs is never null after this
        /// runs.
        /// </summary>
        async Task LoadFailedUgcPublicationsList()
        {
            var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, SavedFailedUgcPublicationCacheKey);
            var publicationList = await CacheService.Instance.GetObjectAsync<List<PublishUgcMessage>>(key);
            if (publicationList != null)
            {
                _savedFailedUgcs = publicationList;
            }
            else
            {
                _savedFailedUgcs = new List<PublishUgcMessage>();
            }
        }

        /// <summary>
        /// Wraps the cached list in a new bag; a missing entry gives an empty bag.
        /// </summary>
        async Task LoadNotProcessedUgcPublicationsList()
        {
            var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, NotProcessedUgcPublicationCacheKey);
            var publicationList = await CacheService.Instance.GetObjectAsync<List<PublishUgcMessage>>(key);
            if (publicationList != null)
            {
                _notProcessedUgcPublicationList = new ConcurrentBag<PublishUgcMessage>(publicationList);
            }
            else
            {
                _notProcessedUgcPublicationList = new ConcurrentBag<PublishUgcMessage>();
            }
        }

        /// <summary>
        /// When the failed list is full, the post is also taken out of the retry list and a toast
        /// is shown, and true tells the caller not to save it. With N posts saved and a limit of N,
        /// the next failed post is dropped instead of stored.
        /// </summary>
        async Task<bool> HasReachedMaxFailedLimit(PublishUgcMessage message)
        {
            if (_savedFailedUgcs != null && _savedFailedUgcs.Count >= GlobalConstants.UgcFailedNumberLimit)
            {
                await RemoveUgcPublicationRetry(message.MessageId);
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.Ugc.TxtFailedMaxLimitHitMessage, MvxMsgToast.ToastLength.Long);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Picks the next step for a post from the retry list by its RetryCount. Counts 0 and 1
        /// retry at once, 2 and 3 wait for the first and second delay since PublicationDate, and 4
        /// or more give up. A null message is ignored.
        /// </summary>
        async Task QueueRetryHandler(PublishUgcMessage message)
        {
            if (message == null)
            {
                return;
            }


            // From the second attempt on, a full failed list ends the retry, because the post
            // could not be stored as failed afterwards anyway.
            if (message.RetryCount > 1 && await HasReachedMaxFailedLimit(message))
            {
                await RemoveUgcPublicationRetry(message.MessageId);
                return;
            }

            // A video post whose Video object is missing cannot be uploaded again. A post first
            // published more than UgcRetryTimeLimit hours ago is no longer retried. Both go
            // straight to the failed list.
            if ((message.IsVideo && message.Video == null) || IsRetryTimeLimitExpired(message, GlobalConstants.UgcRetryTimeLimit))
            {
                await ClearFromRetryAndSaveToFailed(message);
                return;
            }

            switch (message.RetryCount)
            {
                case 0:
                case 1:
                    // A count of 0 is raised to 1 so that the publish which follows, adding one
                    // for a post not marked as failed, records this as the second attempt.
                    if (message.RetryCount == 0)
                    {
                        message.RetryCount++;
                    }

                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.Ugc.TxtFailedPreviousContentRetryMessage, MvxMsgToast.ToastLength.Indefinite);

                    if (HasNoMediaToPrepare(message))
                    {
                        // From ProcessAfterUpload the failed attempt still holds the queue, so the
                        // post is queued and started once that attempt is settled. From a flush
                        // it is published at once.
                        if (!IsProcessingQueue)
                        {
                            await PublishUgcMessage(message);
                        }
                        else if (!ProcessUgcQueue.Any(m => m.MessageId == message.MessageId))
                        {
                            ProcessUgcQueue.Add(message);
                        }
                    }
                    else if (await PrepareMediasForUpload(message, async () => { await ProcessAfterUpload(false, message); }))
                    {
                        await PublishUgcMessage(message);
                    }
                    else
                    {
                        // Reached when preparation returns false: the device is offline (the post
                        // was then saved as failed), a link's image needs no upload, or the type
                        // is neither media nor link. The post is not published.
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.DismissInfo, "Dismiss", MvxMsgToast.ToastLength.Short);
                    }

                    break;
                //Second and third attempt
                case 2:
                    await CheckPublicationRetryElapsedTime(message, GlobalConstants.UgcRetryFirstAttemptDelay);
                    break;
                // The third failure waits UgcRetrySecondAttemptDelay minutes; a failure on the
                // fourth attempt is moved to the failed list by ProcessAfterUpload.
                case 3:
                    await CheckPublicationRetryElapsedTime(message, GlobalConstants.UgcRetrySecondAttemptDelay);
                    break;
                //Last attempt - clears from retry and saves to failed uploads
                default:
                    await ClearFromRetryAndSaveToFailed(message);
                    break;
            }
        }

        /// <summary>
        /// The toast comes first; the post then leaves the retry list and goes to the failed list,
        /// which refuses it if already full.
        /// </summary>
        async Task ClearFromRetryAndSaveToFailed(PublishUgcMessage message)
        {
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.Ugc.TxtSubmitContentFailedRetriesToast, MvxMsgToast.ToastLength.Long);
            await RemoveUgcPublicationRetry(message.MessageId);
            await SaveFailedUgcPublication(message);
        }

        /// <summary>
        /// Called after a successful publish: removes the post from both the retry list and the
        /// failed list, so it appears in neither.
        /// </summary>
        async Task ClearFromRetryAndSave(PublishUgcMessage message)
        {
            if (message == null)
            {
                return;
            }
            await RemoveUgcPublicationRetry(message.MessageId);
            await RemoveFailedUgcPublication(message.MessageId);
        }

        /// <summary>
        /// Trace with a delay of 5 minutes and a PublicationDate of 10:00: a flush at 10:03 sets
        /// the post aside in _ignoredRetries, and a flush at 10:06 retries it. PublicationDate is
        /// set with DateTime.Now, the same clock compared here.
        /// </summary>
        async Task CheckPublicationRetryElapsedTime(PublishUgcMessage message, int minutes)
        {
            if (message == null)
            {
                return;
            }

            if (DateTime.Now >= message.PublicationDate.AddMinutes(minutes))
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.Ugc.TxtFailedPreviousContentRetryMessage, MvxMsgToast.ToastLength.Indefinite);

                // Ideas and polls are published at once; media and link posts are published only
                // if preparation succeeds.
                if (HasNoMediaToPrepare(message) || await PrepareMediasForUpload(message, async () => { await ProcessAfterUpload(false, message); }))
                {
                    await PublishUgcMessage(message);
                }
                else
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.DismissInfo, "Dismiss", MvxMsgToast.ToastLength.Short);
                }
            }
            else
            {
                //Callback still in delay - adding to ignored retries to save it after flush
                if (_ignoredRetries == null)
                {
                    _ignoredRetries = new List<PublishUgcMessage>();
                }
                _ignoredRetries.Add(message);
            }
        }

        /// <summary>
        /// A null message counts as expired. Otherwise the post is expired once the given number of
        /// hours has passed since PublicationDate.
        /// </summary>
        bool IsRetryTimeLimitExpired(PublishUgcMessage message, int hours)
        {
            if (message == null)
            {
                return true;
            }

            if (DateTime.Now >= message.PublicationDate.AddHours(hours))
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Medias

        /// <summary>
        /// Returns true only for media and link posts while the device is online, after each file
        /// has been passed to PrepareBackgroundUpload with failedAction. Offline, the post goes
        /// straight to the failed list and false is returned.
        /// </summary>
        public async Task<bool> PrepareMediasForUpload(PublishUgcMessage msg, Action failedAction)
        {
            if (!ResilienceService.Instance.IsConnected)
            {
                // The first toast replaces any pending indefinite toast before the post is saved
                // and the offline message is shown.
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.DismissInfo, string.Empty, MvxMsgToast.ToastLength.Indefinite, dismissType: ToastMessageType.Error);
                
                await SaveFailedUgcPublication(msg);
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.Ugc.TxtSubmitContentWithoutConnectionToast, MvxMsgToast.ToastLength.Long);

                return false;
            }

            // Created only when none exists, so a source made by an earlier publish attempt is
            // reused here.
            if (UgcCreationCancellationTokenSource == null)
            {
                UgcCreationCancellationTokenSource = new CancellationTokenSource();
            }

            // When the first image already needs no upload, false is returned. If the link has no
            // images the comparison yields null, not false, so preparation continues.
            if ((msg.PublishType == UgcPublishType.link) && msg.Images?.FirstOrDefault()?.NeedsUpload == false)
            {
                return false;
            }

            // Ideas and polls have no files; QueueRetryHandler does not call this method for them,
            // because HasNoMediaToPrepare catches them first.
            if (msg.PublishType != UgcPublishType.media && msg.PublishType != UgcPublishType.link)
            {
                return false;
            }

            // The thumbnail is prepared before the video. A missing thumbnail is passed as null
            // together with null media infos.
            if (msg.Video != null)
            {
                await XService.Instance.UploadClient.PrepareBackgroundUpload(UgcCreationCancellationTokenSource.Token, msg.Video.Thumbnail, msg.Video.Thumbnail?.MediaInfos, failedAction);
                await XService.Instance.UploadClient.PrepareBackgroundUpload(UgcCreationCancellationTokenSource.Token, msg.Video, msg.Video.MediaInfos, failedAction);
            }

            // Images are walked over a copied list, so a change to msg.Images during the awaits
            // does not affect this loop.
            foreach (var image in msg.Images.Safe().ToList())
            {
                await XService.Instance.UploadClient.PrepareBackgroundUpload(UgcCreationCancellationTokenSource.Token, image, image.MediaInfos, failedAction);
            }

            return true;
        }

        /// <summary>
        /// Ideas and quick polls carry no media, so they skip PrepareMediasForUpload.
        /// </summary>
        private static bool HasNoMediaToPrepare(PublishUgcMessage msg)
        {
            return msg.PublishType == UgcPublishType.idea || msg.PublishType == UgcPublishType.quickpoll;
        }
        #endregion

        #region UGC Publications

        async Task PublishUgcMessage(PublishUgcMessage msg)
        {
            // Holds the post actually taken from the queue. It can differ from msg, and the catch
            // block reports the Waiting state for it.
            PublishUgcMessage message = null;
            try
            {
                // The wait is inside the try block, so every early return below also passes
                // through finally and releases the semaphore.
                await _ugcQueueSemaphore.WaitAsync();

                // Before Initialize has run the queue is null, and the call does nothing.
                if (ProcessUgcQueue == null || msg == null)
                {
                    return;
                }

                PublishUgcMessage existingFailedPublication = _savedFailedUgcs?.FirstOrDefault(m => m.MessageId == msg.MessageId);

                // When a saved failed video post is sent again, the saved copy takes the new Video
                // object, and listeners are told to update its thumbnail.
                if (existingFailedPublication != null && existingFailedPublication.IsVideo)
                {
                    existingFailedPublication.Video = msg.Video;

                    EltariaMvxMessenger.Instance.Publish(new UpdateFailedUgcVideoThumbnail(msg, this));
                }

                // A ConcurrentBag accepts duplicates, so posts are matched by MessageId to avoid
                // queuing the same post twice.
                if (!ProcessUgcQueue.Any(m => m.MessageId == msg.MessageId))
                {
                    ProcessUgcQueue.Add(msg);
                }

                // Sending is announced for msg even when it only waits in the queue behind a post
                // already in flight.
                EltariaMvxMessenger.Instance.Publish(new UpdateUGCsNotProcessedMessage(msg, UpdateUGCsNotProcessedMessage.State.Sending, this));

                // When a post is already in flight, msg stays queued. ProcessAfterUpload starts
                // the next queued post once the current one settles.
                if (!IsProcessingQueue)
                {
                    IsProcessingQueue = true;

                    if (!ProcessUgcQueue.IsEmpty && ProcessUgcQueue.TryTake(out message))
                    {
                        // Clears the per-attempt upload counters, so DoUgcCreation counts this
                        // attempt's uploads from zero and ProcessAfterUpload treats a new failure
                        // as the first one.
                        message.DidUploadImagesCount = 0;
                        message.DidUploadVideo = false;
                        message.UploadDidFail = false;
                        EltariaMvxMessenger.Instance.Publish(new UpdateUGCsNotProcessedMessage(message, UpdateUGCsNotProcessedMessage.State.Sending, this));
                        if (ResilienceService.Instance.IsConnected)
                        {
                            bool result = false;
                            // A normal post counts the attempt by adding one to RetryCount. A post
                            // marked IsFailed (a saved failed post sent again) keeps its count,
                            // and its media is prepared first. If that preparation fails, the
                            // queue is released and the method stops.
                            if (message.IsFailed == false)
                            {
                                message.RetryCount += 1;
                            }
                            else if (!HasNoMediaToPrepare(message) && await PrepareMediasForUpload(message, async () => { await ProcessAfterUpload(false, message); }) == false)
                            {
                                IsProcessingQueue = false;
                                return;
                            }

                            // Media and link posts return as soon as their uploads have started.
                            // Their completion callbacks call ProcessAfterUpload, which is what
                            // clears IsProcessingQueue for them.
                            if (message.PublishType == UgcPublishType.media)
                            {
                                //when another failed ugc video publication should be published, UploadDidFail will be false, so it's video upload will start, else it will try to upload images only if it wasn't uploaded before
                                await PublishMediaUgc(message, async (UploadTaskResult r) => { await ProcessAfterUpload(true, message); }, async () => { await ProcessAfterUpload(false, message); });
                                return;
                            }
                            else if (message.PublishType == UgcPublishType.link)
                            {
                                await PublishLinkUgc(message, async (UploadTaskResult r) => { await ProcessAfterUpload(true, message); }, async () => { await ProcessAfterUpload(false, message); });
                                return;
                            }
                            else if (message.PublishType == UgcPublishType.idea)
                            {
                                // Ideas and polls are awaited here. A PublishType matching none of
                                // the four branches leaves result false and is handled as a
                                // failure.
                                result = await PublishIdeaUgc(message);
                            }
                            else if (message.PublishType == UgcPublishType.quickpoll)
                            {
                                result = await PublishQuickPoll(message);
                            }
                            await ProcessAfterUpload(result, message);
                        }
                        else
                        {
                            // Offline: the post is saved to the failed list unless that list is
                            // full. IsProcessingQueue is cleared on both exits so the next publish
                            // can proceed.
                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.DismissInfo, string.Empty, MvxMsgToast.ToastLength.Indefinite, dismissType: ToastMessageType.Error);
                            if (await HasReachedMaxFailedLimit(message)) { IsProcessingQueue = false; return; }
                            await SaveFailedUgcPublication(message);
                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.Ugc.TxtSubmitContentWithoutConnectionToast, MvxMsgToast.ToastLength.Long);

                            IsProcessingQueue = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception is logged, the taken post is shown as Waiting again, and the queue
                // is released. Without that, later publishes would only keep queuing.
                AppLogger.Instance.TrackException(ex);

                if (message != null)
                {
                    EltariaMvxMessenger.Instance.Publish(new UpdateUGCsNotProcessedMessage(message, UpdateUGCsNotProcessedMessage.State.Waiting, this));
                }
                IsProcessingQueue = false;
            }
            finally
            {
                _ugcQueueSemaphore.Release();
            }
        }

        /// <summary>
        /// On success, clears the quick-poll draft and the post's retry and failed entries and
        /// shows the server's message. On failure, that message, or null when there is no response,
        /// is kept in _errorMessage for ProcessAfterUpload.
        /// </summary>
        async Task<bool> PublishQuickPoll(PublishUgcMessage message)
        {
            try
            {
                UserPollCreationSdo content = message.NewUgcContent as UserPollCreationSdo;
                var response = await SubmitQuickPollAsync(content);

                if (response?.Success ?? false)
                {
                    await RemoveCurrentDraftQuickPoll();
                    await RemoveUgcPublicationRetry(message.MessageId);
                    await RemoveFailedUgcPublication(message.MessageId);

                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, response.Message, MvxMsgToast.ToastLength.Long);

                    return true;
                }
                else
                {
                    _errorMessage = response?.Message;
                    return false;
                }
            }
            catch (Exception)
            {
                // An exception clears the current publication id and records a generic HTTP error
                // code in place of a server message.
                CurrentUgcPublicationId = Guid.Empty;

                _errorMessage = CoreErrorCode.UnknownHTTPError;

                return false;
            }
        }
        /// <summary>
        /// Same flow as PublishQuickPoll, but clears the regular auto draft, which also resets the
        /// mention box. API errors are told apart from other exceptions.
        /// </summary>
        async Task<bool> PublishIdeaUgc(PublishUgcMessage message)
        {
            try
            {
                if (message == null)
                {
                    return false;
                }

                UserIdeaCreationSdo content = message.NewUgcContent as UserIdeaCreationSdo;
                var response = await SubmitNewIdeaAsync(content);

                if (response?.Success ?? false)
                {
                    await RemoveAutoDraft();
                    await RemoveUgcPublicationRetry(message.MessageId);
                    await RemoveFailedUgcPublication(message.MessageId);

                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, response.Message, MvxMsgToast.ToastLength.Long);

                    return true;
                }
                else
                {
                    _errorMessage = response?.Message;
                    return false;
                }
            }
            catch (EltariaApiException apiException)
            {
                CurrentUgcPublicationId = Guid.Empty;

                // The ApiError code is stored only when the exception carries a non-empty message.
                // Otherwise the generic HTTP error code is used.
                if (!string.IsNullOrEmpty(apiException.ApiErrorMessage))
                {
                    _errorMessage = apiException.ApiError;
                }
                else
                {
                    _errorMessage = CoreErrorCode.UnknownHTTPError;
                }

                AppLogger.Instance.TrackException(apiException);

                return false;
            }
            catch (Exception ex)
            {
                CurrentUgcPublicationId = Guid.Empty;

                _errorMessage = CoreErrorCode.UnknownHTTPError;
                AppLogger.Instance.TrackException(ex);

                return false;
            }
        }
        /// <summary>
        /// Uploads the link's first image when it needs one, and finalization then runs from the
        /// upload's success callback. Without an image to upload, finalization runs directly.
        /// Exceptions record an error and call failAction, which reaches ProcessAfterUpload with
        /// false.
        /// </summary>
        async Task PublishLinkUgc(PublishUgcMessage message, Action<UploadTaskResult> successAction, Action failAction)
        {
            try
            {
                if (message == null)
                {
                    return;
                }

                // Each attempt gets a fresh cancellation source and marks this post as the one in
                // progress.
                UgcCreationCancellationTokenSource = new CancellationTokenSource();

                CurrentUgcPublicationId = message.MessageId;

                var media = message.Images?.FirstOrDefault();
                var content = message.NewUgcContent as UserExternalContentCreationSdo;

                // An upload needs an image flagged NeedsUpload that already has a
                // MediaDescription, whose FileSize sets the progress total.
                if (media != null && media.NeedsUpload && media.MediaDescription != null)
                {
                    if (EltariaApp.Instance.CurrentDevice.IsIos)
                    {
                        // On iOS, when any image is held as a string, the message is first passed
                        // to ResetUGCMessageFromCache before the upload starts.
                        if (message.Images.Any(i => i.Image is string))
                        {
                            await XService.Instance.UploadClient.ResetUGCMessageFromCache(message);
                        }
                    }
                    if (UploadProgressViewModel != null)
                    {
                        UploadProgressViewModel.TotalBytesToUpload = 0;
                        UploadProgressViewModel.UploadedBytes = 0;
                    }
                    UploadProgressViewModel = new UploadProgressViewModel(0);
                    UploadProgressViewModel.TotalBytesToUpload = media.MediaDescription.FileSize;

                    Console.WriteLine("UGC - Upload start");
                    // The success callback runs finalization inside DoTaskInBackground and then
                    // sends a local notification titled with the first content's title and showing
                    // the first image.
                    await media.UploadFromBackgroundAsync(UploadType.Ugc, content.AllowUsersToShareOnSocialNetwork,
                        async (UploadTaskResult result) =>
                        {
                            Console.WriteLine("UGC - Finalize start");
                            await XService.Instance.UploadClient.DoTaskInBackground(async () =>
                            {
                                await FinalizeLinkUgcSuccessUpload(message, media, content, successAction, failAction);
                            }, failAction);
                            Console.WriteLine("UGC - Finalize end");

                            await XService.Instance.UploadClient.SendLocalUgcNotification(content.Contents.FirstOrDefault()?.Title, EmbeddedResources.Ugc.TxtSuccessMessage, message.Images.FirstOrDefault());
                        },
                        () =>
                        {
                            // A cancelled upload publishes a cancelled progress report, clears the
                            // current id and reports failure.
                            UploadProgressViewModel = new UploadProgressViewModel { IsCancelled = true };
                            EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, UploadProgressViewModel, message.MessageId));
                            CurrentUgcPublicationId = Guid.Empty;
                            failAction.Invoke();
                        });
                }
                else
                {
                    Console.WriteLine("UGC - Finalize start");
                    await XService.Instance.UploadClient.DoTaskInBackground(async () =>
                    {
                        await FinalizeLinkUgcSuccessUpload(message, media, content, successAction, failAction);
                    }, failAction);
                    Console.WriteLine("UGC - Finalize end");
                }
            }
            catch (EltariaApiException apiException)
            {
                CurrentUgcPublicationId = Guid.Empty;

                if (!string.IsNullOrEmpty(apiException.ApiErrorMessage))
                {
                    _errorMessage = apiException.ApiError;
                }
                else
                {
                    _errorMessage = CoreErrorCode.UnknownHTTPError;
                }
                AppLogger.Instance.TrackException(apiException);

                failAction();
            }
            catch (Exception ex)
            {
                CurrentUgcPublicationId = Guid.Empty;

                _errorMessage = CoreErrorCode.UnknownHTTPError;

                AppLogger.Instance.TrackException(ex);

                failAction();
            }
        }
        /// <summary>
        /// Starts the video, thumbnail and image uploads without awaiting them, after summing their
        /// sizes into the progress total. Every completion callback calls DoUgcCreation, which
        /// finalizes only once all parts are done. Exceptions raised while starting the uploads set
        /// the cancelled state, record an error and call failAction.
        /// </summary>
        async Task PublishMediaUgc(PublishUgcMessage message, Action<UploadTaskResult> successAction, Action failAction)
        {
            if (message == null)
            {
                return;
            }

            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                if (message.Images.Any(i => i.Image is string))
                {
                    await XService.Instance.UploadClient.ResetUGCMessageFromCache(message);
                }
            }

            // A new cancellation source and the current id are set before any upload starts.
            UgcCreationCancellationTokenSource = new CancellationTokenSource();

            CurrentUgcPublicationId = message.MessageId;

            try
            {
                if (UploadProgressViewModel != null)
                {
                    UploadProgressViewModel.TotalBytesToUpload = 0;
                    UploadProgressViewModel.UploadedBytes = 0;
                }
                UploadProgressViewModel = new UploadProgressViewModel(0);
                // Trace: two images of 1,000 and 2,000 bytes and no video give a total of 3,000
                // bytes and _maxImagesToProcess 2.
                _maxImagesToProcess = 0;

                foreach (var image in message.Images.Safe().ToList())
                {
                    UploadProgressViewModel.TotalBytesToUpload += image.MediaDescription.FileSize;
                    _maxImagesToProcess++;
                }

                // A video counts only if it has openable data or a path. Its size comes from
                // MediaInfos, while the thumbnail's comes from its MediaDescription.
                if (message.Video != null && (message.Video.MediaInfos?.OpenableData != null || message.Video.MediaInfos?.Path != null))
                {
                    if (message.Video.Thumbnail?.MediaDescription != null)
                    {
                        UploadProgressViewModel.TotalBytesToUpload += message.Video.Thumbnail.MediaDescription.FileSize;
                    }
                    UploadProgressViewModel.TotalBytesToUpload += message.Video.MediaInfos.Size;
                }
                else if (message.Video == null || message.Video.MediaInfos?.OpenableData == null)
                {
                    // A post marked as video whose video has no openable data stops here after
                    // clearing the current id, without calling successAction or failAction.
                    if (message.IsVideo)
                    {
                        CurrentUgcPublicationId = Guid.Empty;
                        return;
                    }
                }

                // On Android the starting progress is reported right away; on iOS no report is
                // sent at this point.
                if (EltariaApp.Instance.CurrentDevice.IsDroid)
                {
                    EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, UploadProgressViewModel, message.MessageId));
                }

                UserPhotoVideoContentCreationSdo mediaContent = message.NewUgcContent as UserPhotoVideoContentCreationSdo;

                // Content that is not a photo/video creation returns without calling either
                // callback.
                if (mediaContent == null)
                {
                    return;
                }

                if (message.Video != null)
                {
                    Console.WriteLine("UGC - Video upload start");
                    // Not awaited, so the image uploads below start alongside the video. The three
                    // callbacks mark the video done, mark the thumbnail done, or report
                    // cancellation.
                    message.Video.UploadAsync(message.Video, mediaContent.AllowUsersToShareOnSocialNetwork,
                        async (UploadTaskResult result) =>
                        {
                            message.DidUploadVideo = true;
                            await DoUgcCreation(result, message, mediaContent, successAction, failAction);
                        },
                        async (UploadTaskResult r) =>
                        {
                            message.DidUploadVideoThumbnail = true;

                            await DoUgcCreation(r, message, mediaContent, successAction, failAction);
                        },
                        () =>
                        {
                            UploadProgressViewModel = new UploadProgressViewModel { IsCancelled = true };
                            EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, UploadProgressViewModel, message.MessageId));
                            failAction.Invoke();
                        }).ConfigureAwait(false);
                }
                // Image uploads start even for a video post; with no images the loop inside does
                // nothing.
                UploadMediaImages(message, mediaContent, successAction, failAction);
            }
            catch (OperationCanceledException)
            {
                // A cancelled operation is reported with the upload error code, not the HTTP one.
                SetExceptionState(message);

                _errorMessage = CoreErrorCode.CoreUgcUploadError;

                failAction.Invoke();
            }
            catch (EltariaApiException apiException)
            {
                SetExceptionState(message);

                if (!string.IsNullOrEmpty(apiException.ApiErrorMessage))
                {
                    _errorMessage = apiException.ApiError;
                }
                else
                {
                    _errorMessage = CoreErrorCode.UnknownHTTPError;
                }

                AppLogger.Instance.TrackException(apiException);

                failAction.Invoke();
            }
            catch (Exception ex)
            {
                SetExceptionState(message);

                AppLogger.Instance.TrackException(ex);

                _errorMessage = CoreErrorCode.CoreUgcUploadError;

                failAction.Invoke();
            }
        }

        /// <summary>
        /// Starts each image upload without awaiting it. Each success adds one to
        /// DidUploadImagesCount before calling DoUgcCreation, so the last image to finish is the
        /// one that sees the full count. Null entries are skipped.
        /// </summary>
        void UploadMediaImages(PublishUgcMessage message, UserPhotoVideoContentCreationSdo mediaContent, Action<UploadTaskResult> successAction, Action failAction)
        {
            foreach (var image in message.Images.Safe().ToList())
            {
                if (image != null)
                {
                    Console.WriteLine("UGC - Upload start");
                    image.UploadFromBackgroundAsync(UploadType.Ugc, mediaContent.AllowUsersToShareOnSocialNetwork,
                        async (UploadTaskResult result) =>
                        {
                            message.DidUploadImagesCount++;
                            await DoUgcCreation(result, message, mediaContent, successAction, failAction);
                        },
                        () =>
                        {
                            UploadProgressViewModel = new UploadProgressViewModel { IsCancelled = true };
                            EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, UploadProgressViewModel, message.MessageId));
                            failAction.Invoke();
                        }).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// Runs after each finished part of a media post and finalizes only when every part is
        /// done, the post has not failed and no finalization is running. Earlier calls return
        /// without doing anything, and a null message or content reports failure at once.
        /// </summary>
        public async Task DoUgcCreation(UploadTaskResult result, PublishUgcMessage message, UserPhotoVideoContentCreationSdo mediaContent, Action<UploadTaskResult> successAction, Action failAction)
        {
            if (message == null || mediaContent == null)
            {
                failAction.Invoke();
                return;
            }

            bool? videoUpload = null;
            if (message.IsVideo)
            {
                // For a video post this is true when the video has uploaded and either the
                // thumbnail has uploaded or there is no thumbnail. A photo post has no video
                // condition.
                videoUpload = message.IsVideo && message.DidUploadVideo && ((!message.DidUploadVideoThumbnail || message.Video?.Thumbnail == null) ? message.Video?.Thumbnail == null : true);
            }
            else
            {
                videoUpload = true;
            }
            // True when there are no images, or when every counted image has uploaded. Trace: with
            // three images, a thumbnail and a video finishing as image, image, thumbnail, video,
            // image, only the fifth call finalizes.
            bool? imagesUpload = (message.Images?.Any() == true && message.DidUploadImagesCount == _maxImagesToProcess) || message.Images?.Any() != true;

            if (videoUpload == true && imagesUpload == true && _isFinishingUgcCreation == false && !message.UploadDidFail)
            {
                // Set before the first await, so a callback that arrives during finalization fails
                // this check and does nothing.
                _isFinishingUgcCreation = true;

                try
                {
                    bool finalizeFailed = false;
                    // Records the failure so that successAction is skipped, then forwards it to
                    // failAction, which reaches ProcessAfterUpload with false.
                    Action finalizeFailAction = () => { finalizeFailed = true; failAction.Invoke(); };
                    Console.WriteLine("UGC - Finalize Ugc creation started");
                    // The Task<T> overload awaits the finalization, so finalizeFailed is read only
                    // after it has settled.
                    await XService.Instance.UploadClient.DoTaskInBackground(async () =>
                    {
                        await FinalizeMediaUgcSuccessUpload(message, mediaContent, finalizeFailAction);
                        return true;
                    }, finalizeFailAction);
                    Console.WriteLine("UGC - Finalize Ugc creation ended");

                    if (!finalizeFailed)
                    {
                        // Reaches ProcessAfterUpload with true through the callback supplied by
                        // PublishUgcMessage.
                        successAction.Invoke(result);

                        UserPhotoVideoContentCreationSdo mediaPost = message.NewUgcContent as UserPhotoVideoContentCreationSdo;

                        // The notification shows the first image for a photo post and the video
                        // thumbnail for a video post; it is sent only when content and image both
                        // exist.
                        var notificationImage = !message.IsVideo ? message.Images?.FirstOrDefault() : message.Video?.Thumbnail;

                        if (mediaPost?.Contents != null && notificationImage != null)
                        {
                            await XService.Instance.UploadClient.SendLocalUgcNotification(mediaPost.Contents.FirstOrDefault()?.Title, EmbeddedResources.Ugc.TxtSuccessMessage, notificationImage);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppLogger.Instance.TrackException(ex);
                }

                // Both flags are cleared whether finalization succeeded, failed or threw, because
                // the exception is caught above.
                _isFinishingUgcCreation = false;
                IsCreatingUGC = false;
            }
        }

        /// <summary>
        /// Handles the outcome of one publish attempt. A failure resets the upload state, cancels
        /// upload tasks and chooses between stopping, retrying at once, moving the post to the
        /// failed list or scheduling a delayed retry. A success clears the post from both lists.
        /// Either way the queue is released and the next queued post is started.
        /// </summary>
        async Task ProcessAfterUpload(bool result, PublishUgcMessage message)
        {
            try
            {
                await _postUploadSemaphore.WaitAsync();

                if (!result)
                {
                    // Several callbacks of one media post can report failure. Only the first one
                    // is handled, and PublishUgcMessage clears the flag for the next attempt.
                    if (message.UploadDidFail == true) { return; }
                    message.UploadDidFail = true;
                    IsCreatingUGC = false;

                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.DismissInfo, string.Empty, MvxMsgToast.ToastLength.Indefinite, dismissType: ToastMessageType.Error);

                    CurrentUgcPublicationId = Guid.Empty;

                    UploadProgressViewModel = null;

                    EltariaMvxMessenger.Instance.Publish(new UpdateUGCsNotProcessedMessage(message, UpdateUGCsNotProcessedMessage.State.Waiting, this));

                    // Outstanding upload tasks are cancelled before the failure notification is
                    // sent for link and media posts; ideas and polls send none.
                    await XService.Instance.UploadClient.CancelUploadTasks();
                    if (message?.NewUgcContent is UserExternalContentCreationSdo linkPost)
                    {
                        await XService.Instance.UploadClient.SendLocalUgcNotification(linkPost.Contents?.FirstOrDefault()?.Title, EmbeddedResources.Ugc.TxtSubmitContentFailedRetryToast, null);
                    }
                    else if (message?.NewUgcContent is UserPhotoVideoContentCreationSdo mediaPost)
                    {
                        await XService.Instance.UploadClient.SendLocalUgcNotification(mediaPost.Contents?.FirstOrDefault()?.Title, EmbeddedResources.Ugc.TxtSubmitContentFailedRetryToast, null);
                    }

                    // A saved failed post that was sent again only shows an error and stays in the
                    // failed list; its retry count is not touched.
                    if (message.IsFailed)
                    {
                        ShowErrorMessage(true);
                    }
                    else
                    {
                        // The cast matches only when the stored object is a boxed ApiErrorCode
                        // equal to this value. Strings and other codes fall through to the retry
                        // rules.
                        if ((_errorMessage as ApiErrorCode?) == ApiErrorCode.UgcCannotBePublishedNow)
                        {
                            await RemoveUgcPublicationRetry(message.MessageId);
                            ShowErrorMessage();
                        }
                        else if (message.RetryCount == 1)
                        {
                            // A first attempt that failed is retried at once through
                            // QueueRetryHandler, which queues the post or publishes it again.
                            await QueueRetryHandler(message);
                        }
                        else if (message.RetryCount == 4 || message.IsVideo)
                        {
                            // Video posts, and posts that have failed their fourth attempt, are
                            // not retried again.
                            await ClearFromRetryAndSaveToFailed(message);
                        }
                        else
                        {
                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, EmbeddedResources.Ugc.TxtSubmitContentFailedRetryToast, MvxMsgToast.ToastLength.Long);

                            // Trace: failing on attempt 2 also stores the post in the failed list;
                            // failing on attempt 3 only refreshes its retry entry. Both restart
                            // the delay clock by setting PublicationDate.
                            if (message.RetryCount == 2)
                            {
                                await SaveFailedUgcPublication(message);
                            }
                            message.PublicationDate = DateTime.Now;
                            await SaveUgcPublicationToRetry(message);
                        }
                    }
                    // Cleared so that a stale message is not shown for a later failure.
                    _errorMessage = null;
                }
                else
                {
                    await ClearFromRetryAndSave(message);

                    // Clears every cache entry whose key contains the given word.
                    await CacheService.Instance.ClearCacheThatContainsKeys(new List<string> { "Calendar" });

                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.DismissInfo, "Dismiss", MvxMsgToast.ToastLength.Short);
                }

                // Releasing the queue happens after the outcome is handled, so a post requeued by
                // QueueRetryHandler above is picked up here.
                IsProcessingQueue = false;
                // The next post is not started while the extension manager reports the app as
                // being in background mode.
                bool isAppBackgroundMode = XService.Instance.ExtensionManager.GetAppBackgroundUserDefault();
                if (ProcessUgcQueue.Any() && !isAppBackgroundMode)
                {
                    // FirstOrDefault only peeks at the bag. The call is not awaited and waits on
                    // the queue semaphore, where PublishUgcMessage removes a post with TryTake.
                    PublishUgcMessage(ProcessUgcQueue.FirstOrDefault()).ConfigureAwait(false);
                }
                return;
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
                return;
            }
            finally
            {
                _postUploadSemaphore.Release();
            }
        }

        #region Finalize
        /// <summary>
        /// Attaches the uploaded media's id and URL (null without media) to the first localized
        /// content and submits the link. Progress goes to 95% first; 100% and the finished report
        /// follow only when an image was uploaded. A non-success response records its message in
        /// _errorMessage and invokes failAction.
        /// </summary>
        public async Task FinalizeLinkUgcSuccessUpload(PublishUgcMessage message, UploadImageViewModel media, UserExternalContentCreationSdo content, Action<UploadTaskResult> successAction, Action failAction)
        {
            try
            {
                // 95% is reported before the submission, since the file upload has already
                // finished at this point.
                UploadProgressViewModel = new UploadProgressViewModel(95);
                EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, UploadProgressViewModel, message.MessageId));

                if (content != null)
                {
                    LocalizedUserExternalContentCreationSdo localizedSdo = content.Contents.FirstOrDefault();

                    if (localizedSdo != null)
                    {
                        // Only the first localized content receives the media id and URL; both are
                        // null when the link has no image.
                        localizedSdo.MediaId = media?.MediaDescription?.MediaId;
                        localizedSdo.MediaUrl = media?.Image?.ToString();

                        content.Contents[0] = localizedSdo;
                        var response = await Instance.SubmitNewUscAsync(content);

                        if (response != null && response.Success)
                        {
                            if (media?.NeedsUpload ?? false)
                            {
                                UploadProgressViewModel = new UploadProgressViewModel(100);
                                EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, UploadProgressViewModel, message.MessageId));
                                UploadProgressViewModel = new UploadProgressViewModel(true);
                                EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, UploadProgressViewModel, message.MessageId));
                            }

                            // Clearing the draft also resets the mention box.
                            await RemoveAutoDraft().ConfigureAwait(true);
                            await RemoveUgcPublicationRetry(message.MessageId);
                            await RemoveFailedUgcPublication(message.MessageId);

                            // Three bookmark cases are told apart. A non-bookmark link that came
                            // from a draft post updates it as not bookmarked. A bookmark from a
                            // draft post updates it with its bookmark id. A bookmark without a
                            // draft post announces a new bookmark.
                            if (!message.IsBookmark && message.LinkDraftPost != null)
                            {
                                EltariaMvxMessenger.Instance.Publish(new BookmarkPostUpdateMessage(this, message.LinkDraftPost, false, null));
                            }

                            if (message.IsBookmark && message.LinkDraftPost != null)
                            {
                                EltariaMvxMessenger.Instance.Publish(new BookmarkPostUpdateMessage(this, message.LinkDraftPost, true, message.LinkDraftPost.BookmarkInfos.BokId));
                            }

                            if (message.IsBookmark && message.LinkDraftPost == null)
                            {
                                EltariaMvxMessenger.Instance.Publish(new BookmarkCreatedMessage(this));
                            }

                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, response.Message, MvxMsgToast.ToastLength.Long);

                            CurrentUgcPublicationId = Guid.Empty;
                            // Passes null as the upload result. PublishUgcMessage's callback
                            // ignores the result and calls ProcessAfterUpload with true.
                            successAction.Invoke(null);
                        }
                        else
                        {
                            _errorMessage = response?.Message;
                            failAction.Invoke();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);

                // An exception is reported as a cancelled upload before failAction is called.
                UploadProgressViewModel = new UploadProgressViewModel { IsCancelled = true };

                EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, UploadProgressViewModel, message.MessageId));
                CurrentUgcPublicationId = Guid.Empty;
                failAction.Invoke();
            }
        }

        /// <summary>
        /// Collects every uploaded media id, attaches the same list to each localized content and
        /// submits the post. Success reports 100% and then the finished state, clears the drafts
        /// and lists and shows the server message. A failure records the message and calls
        /// failAction; success does not call back, since DoUgcCreation does that.
        /// </summary>
        public async Task FinalizeMediaUgcSuccessUpload(PublishUgcMessage message, UserPhotoVideoContentCreationSdo mediaContent, Action failAction)
        {
            try
            {
                List<Guid> mediaIds = new List<Guid>();
                // Images without a MediaDescription are skipped. Trace: two images and a video
                // with a thumbnail give the ids of image 1, image 2, the thumbnail and the video,
                // in that order.
                mediaIds.AddRange(message.Images.Where(x => x.MediaDescription != null).Select(i => i.MediaDescription.MediaId));
                if (message.Video != null)
                {
                    // A missing thumbnail or description makes the id null, which fails the second
                    // test, so only a real, non-empty thumbnail id is added.
                    if (message.Video.Thumbnail?.MediaDescription?.MediaId != Guid.Empty && message.Video.Thumbnail?.MediaDescription?.MediaId != null)
                    {
                        mediaIds.Add(message.Video.Thumbnail.MediaDescription.MediaId);
                    }
                    if (message.Video.MediaDescription != null)
                    {
                        mediaIds.Add(message.Video.MediaDescription.MediaId);
                    }
                }

                // Every localized content gets its own array holding the same ids.
                for (int i = 0; i < mediaContent.Contents.Count(); i++)
                {
                    mediaContent.Contents[i].MediaIds = mediaIds.ToArray();
                }

                UploadProgressViewModel = new UploadProgressViewModel(95);
                EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, UploadProgressViewModel, message.MessageId));

                // Exceptions from the submission are caught below and reported through failAction.
                var response = await SubmitNewUgcMediaAsync(mediaContent).ConfigureAwait(false);

                if (response != null && response.Success)
                {
                    UploadProgressViewModel = new UploadProgressViewModel(100);
                    EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, UploadProgressViewModel, message.MessageId));
                    UploadProgressViewModel = new UploadProgressViewModel(true);
                    EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, UploadProgressViewModel, message.MessageId));

                    await RemoveAutoDraft().ConfigureAwait(true);
                    await RemoveUgcPublicationRetry(message.MessageId);
                    await RemoveFailedUgcPublication(message.MessageId);

                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, response.Message, MvxMsgToast.ToastLength.Long);
                    CurrentUgcPublicationId = Guid.Empty;
                }
                else
                {
                    // A rejected submission is shown as a cancelled upload before the failure is
                    // reported.
                    SetExceptionState(message);

                    _errorMessage = response?.Message;
                    failAction.Invoke();
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);

                UploadProgressViewModel = new UploadProgressViewModel { IsCancelled = true };

                EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, UploadProgressViewModel, message.MessageId));
                CurrentUgcPublicationId = Guid.Empty;

                failAction.Invoke();
            }
        }
        #endregion
        #endregion

        #region Web API Calls
        /// <summary>
        /// Any exception from the call is turned into false, so callers cannot tell a network
        /// failure from a refusal.
        /// </summary>
        public async Task<bool> CancelContentSubmissionAsync(Guid contentId)
        {
            var model = new UgcContent
            {
                ContentId = contentId
            };

            try
            {
                return await WebApiHttpClient.Instance.PostAsync<bool>("/Ugc/CancelSubmission", model);
            }
            catch (Exception)
            {
                return await Task.FromResult(false);
            }
        }

        /// <summary>
        /// Posts the bare id; as with cancellation, every exception gives false.
        /// </summary>
        public async Task<bool> DeleteContentAsync(Guid contentId)
        {
            try
            {
                return await WebApiHttpClient.Instance.PostAsync<bool>("/Ugc/DeletePost", contentId);
            }
            catch (Exception)
            {
                return await Task.FromResult(false);
            }
        }

        /// <summary>
        /// Same pattern as DeleteContentAsync, for archiving.
        /// </summary>
        public async Task<bool> ArchiveContentAsync(Guid contentId)
        {
            try
            {
                return await WebApiHttpClient.Instance.PostAsync<bool>("/Ugc/ArchivePost", contentId);
            }
            catch (Exception)
            {
                return await Task.FromResult(false);
            }
        }

        /// <summary>
        /// On success, clears the content cache and tracks a link-creation event, whose has_media
        /// value depends on whether the first content has a media URL. Exceptions are not caught
        /// here; the link publish path catches them.
        /// </summary>
        public async Task<UgcCreationResponsePcl> SubmitNewUscAsync(UserExternalContentCreationSdo content)
        {
            var results = await WebApiHttpClient.Instance.PostAsync<UgcCreationResponsePcl>("/Ugc", content);

            if (results != null && results.Success)
            {
                await CacheService.Instance.ClearCacheAsync(ContentsCacheKey);

                AppLogger.Instance.TrackEvent("UGCCreation", new Dictionary<string, string>
                {
                    { "type", "ugc_link" },
                    { "has_media", string.IsNullOrEmpty(content.Contents.FirstOrDefault().MediaUrl) ? "false" : "true" }
                });
            }

            return results;
        }

        /// <summary>
        /// The tracked media count is the length of the first content's MediaIds. Trace: three ids
        /// give has_media "true" and number_of_media "3"; none gives "false" and "0".
        /// </summary>
        public async Task<UgcCreationResponsePcl> SubmitNewUgcMediaAsync(UserPhotoVideoContentCreationSdo content)
        {
            var results = await WebApiHttpClient.Instance.PostAsync<UgcCreationResponsePcl>("/Ugc", content);

            if (results != null && results.Success)
            {
                await CacheService.Instance.ClearCacheAsync(ContentsCacheKey);

                AppLogger.Instance.TrackEvent("UGCCreation", new Dictionary<string, string>
                {
                    { "type", "ugc_photo_video" },
                    { "has_media", content.Contents.FirstOrDefault().MediaIds.Any() ? "true" : "false" },
                    { "number_of_media", content.Contents.FirstOrDefault().MediaIds.Any() ? content.Contents.FirstOrDefault().MediaIds.Count().ToString() : "0" }
                });
            }

            return results;
        }

        /// <summary>
        /// Same post and cache clearing as the other submissions, tracked with the idea type only.
        /// </summary>
        public async Task<UgcCreationResponsePcl> SubmitNewIdeaAsync(UserIdeaCreationSdo content)
        {
            var results = await WebApiHttpClient.Instance.PostAsync<UgcCreationResponsePcl>("/Ugc", content);

            if (results != null && results.Success)
            {
                await CacheService.Instance.ClearCacheAsync(ContentsCacheKey);

                AppLogger.Instance.TrackEvent("UGCCreation", new Dictionary<string, string>
                {
                    { "type", "ugc_idea" }
                });
            }

            return results;
        }

        /// <summary>
        /// Tracks the number of answers in the first content's poll.
        /// </summary>
        public async Task<UgcCreationResponsePcl> SubmitQuickPollAsync(UserPollCreationSdo content)
        {
            var results = await WebApiHttpClient.Instance.PostAsync<UgcCreationResponsePcl>("/Ugc/", content);

            if (results != null && results.Success)
            {
                await CacheService.Instance.ClearCacheAsync(ContentsCacheKey);

                AppLogger.Instance.TrackEvent("UGCCreation", new Dictionary<string, string>
                {
                    {"type", "ugc_user_poll"},
                    {"number_of_answers", content.Contents.FirstOrDefault().Answers.Count().ToString()}
                });
            }

            return results;
        }

        /// <summary>
        /// Reads settings through WithCache, which is given a cache reader and a writer that keeps
        /// only successful responses. LastOrDefaultAsync waits for the sequence to complete and
        /// returns its last value, or default when it emitted none.
        /// </summary>
        public async Task<UgcSettingsResponsePcl> GetSettingsAsync(CancellationToken ct, GetRequestReturnMode returnMode = GetRequestReturnMode.CacheThenAPI)
        {
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, "UgcSettings");

            return await WebApiHttpClient.Instance.ObservableGet<UgcSettingsResponsePcl>(ct, "/Ugc/Settings")
                        .WithCache("Store - /Ugc/Settings",
                            (innerCt) => CacheService.Instance.GetObjectAsync<UgcSettingsResponsePcl>(cacheKey, nameof(GetSettingsAsync)),
                            (innerCt, response) => StoreUgcSettingsInCache(cacheKey, response),
                            null, null, null,
                            returnMode)
                       .LastOrDefaultAsync();
        }

        /// <summary>
        /// Failed responses are not cached, so a later read does not return a stored error. Success
        /// is kept for CacheDurationInMn.QuartD.
        /// </summary>
        Task StoreUgcSettingsInCache(string cacheKey, UgcSettingsResponsePcl response)
        {
            if (response.IsNotSuccess())
            {
                return Task.CompletedTask;
            }

            return CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.QuartD);
        }

        public async Task<UrlInfos> GetUrlInfosAsync(string url, CancellationToken ct)
        {
            // Only the text before the first space is used. Trace: "abc def" becomes "abc", which
            // is both sent and used in the cache key.
            url = url.Split(' ')[0];

            // The URL is part of the key, so each URL has its own cached entry.
            var cacheKey = CacheService.Instance.ComputeCacheKey(RootCacheKey, nameof(GetUrlInfosAsync), url);
            var query = new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("url", url) };

            return await WebApiHttpClient.Instance.ObservableGet<UrlInfos>(ct, "/Ugc/GetUrlInfos", query)
                        .WithCache("Store - /Ugc/GetUrlInfos",
                            (innerCt) => CacheService.Instance.GetObjectAsync<UrlInfos>(cacheKey, nameof(GetUrlInfosAsync)),
                            (innerCt, response) => response == null ? Task.CompletedTask : CacheService.Instance.StoreObjectAsync(response, cacheKey, CacheDurationInMn.None, nameof(GetUrlInfosAsync)),
                            null, null, null)
                      .LastOrDefaultAsync();
        }

        public async Task<bool> IsUgcLimitReachedAsync(CancellationToken ct)
        {
            // A missing response counts as the limit not being reached.
            var dailyLimit = await WebApiHttpClient.Instance.GetAsync<UserDailyLimitSdo>("/Ugc/UgcLimit", ct);

            return dailyLimit == null ? false : dailyLimit.IsLimitReached;
        }

        public async Task<bool> ValidateUgcAsync(ValidateUgcRequest request)
        {
            // A null response counts as a failed validation.
            var response = await WebApiHttpClient.Instance.PostAsync<UgcValidationResponse>("/Ugc/Validate", request);

            return response == null ? false : response.Success;
        }

        public async Task<UgcValidationResponse> ValidateUgcAsync(Guid id, BaseContentCreationSdo request)
        {
            // Returns the whole response, unlike the overload above, which returns only its
            // Success flag.
            return await WebApiHttpClient.Instance.PutAsync<UgcValidationResponse>($"/Ugc/{id}/Validate", request);
        }

        public async Task<bool> RefuseUgcAsync(RefuseUgcRequest request)
        {
            // A null response counts as a refusal that did not succeed.
            var response = await WebApiHttpClient.Instance.PostAsync<UgcRefusalResponse>("/Ugc/Refuse", request);

            return response == null ? false : response.Success;
        }

        public async Task<UgcCreationResponsePcl> EditUgcAsync(Guid id, BaseUserContentCreationSdo request)
        {
            // A PUT to the post's own path; the response is returned as it comes.
            return await WebApiHttpClient.Instance.PutAsync<UgcCreationResponsePcl>("/Ugc/" + id.ToString(), request);
        }
        #endregion

        #region NON-LOCK AS IS METHODS

        #region Retries

        /// <summary>
        /// Does nothing while a post is in flight or being created. The two reloads run together,
        /// and the retry flush starts after they finish.
        /// </summary>
        public async Task Flush()
        {
            if (IsProcessingQueue || IsCreatingUGC)
            {
                return;
            }
            await Task.WhenAll(new List<Task>
            {
                LoadFailedUgcPublicationsList(),
                LoadNotProcessedUgcPublicationsList()
            }).ConfigureAwait(false);
            await FlushNotProcessedUgcPublications().ConfigureAwait(false);
        }

        /// <summary>
        /// Stores the post in the failed list, replacing any entry with the same id, after
        /// stripping its mentions, unless the list is full. A new entry is announced as Added and a
        /// replaced one as Waiting.
        /// </summary>
        public async Task SaveFailedUgcPublication(PublishUgcMessage message)
        {
            if (await HasReachedMaxFailedLimit(message))
            {
                return;
            }
            PublishUgcMessage existingMessage = _savedFailedUgcs.FirstOrDefault(m => m.MessageId == message.MessageId);
            if (existingMessage != null)
            {
                _savedFailedUgcs.Remove(existingMessage);
            }
            // Mentions are rewritten in the message's own content before it is stored, so the
            // caller's message changes too.
            RemoveMentions(message);
            _savedFailedUgcs.Add(message);

            UploadVideoViewModel video = null;
            // On iOS the Video reference captured before MakeUGCMessagesCacheCompatible is
            // assigned back after storing, so the in-memory message keeps the same Video object.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                video = message.Video;
                await XService.Instance.UploadClient.MakeUGCMessagesCacheCompatible(_savedFailedUgcs);
            }

            var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, SavedFailedUgcPublicationCacheKey);
            await CacheService.Instance.StoreObjectAsync(_savedFailedUgcs.ToList(), key, CacheDurationInMn.None);

            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                message.Video = video;
            }

            if (existingMessage == null)
            {
                EltariaMvxMessenger.Instance.Publish(new UpdateUGCsNotProcessedMessage(message, UpdateUGCsNotProcessedMessage.State.Added, this));
            }
            else
            {
                EltariaMvxMessenger.Instance.Publish(new UpdateUGCsNotProcessedMessage(message, UpdateUGCsNotProcessedMessage.State.Waiting, this));
            }
        }

        /// <summary>
        /// Replaces each localized text with the MentionParser's ParsedString when parsing
        /// succeeds; text that does not parse is left as it is. Quick polls are not changed.
        /// </summary>
        void RemoveMentions(PublishUgcMessage message)
        {
            var mentionParser = new MentionParser();

            switch (message.PublishType)
            {
                case UgcPublishType.media:
                    foreach (var content in ((UserPhotoVideoContentCreationSdo)message.NewUgcContent)?.Contents)
                    {
                        if (mentionParser.TryParseText(content.Content, out var parsedResult))
                        {
                            content.Content = parsedResult.ParsedString;
                        }
                    }

                    break;
                case UgcPublishType.link:
                    foreach (var content in ((UserExternalContentCreationSdo)message.NewUgcContent)?.Contents)
                    {
                        if (mentionParser.TryParseText(content.Content, out var parsedResult))
                        {
                            content.Content = parsedResult.ParsedString;
                        }
                    }

                    break;
                case UgcPublishType.idea:
                    foreach (var content in ((UserIdeaCreationSdo)message.NewUgcContent)?.Contents)
                    {
                        if (mentionParser.TryParseText(content.Idea, out var parsedResult))
                        {
                            content.Idea = parsedResult.ParsedString;
                        }
                    }

                    break;
            }
        }


        /// <summary>
        /// Writes the post into the retry list, replacing any entry with the same id, and persists
        /// the list. On iOS it restores the message's Video as in SaveFailedUgcPublication. Errors
        /// are only logged, so a failed store leaves the caller unaware.
        /// </summary>
        public async Task SaveUgcPublicationToRetry(PublishUgcMessage message)
        {
            try
            {
                // Works on a copy, because a ConcurrentBag cannot remove a chosen item; the bag is
                // then rebuilt from the edited list.
                var publicationList = _notProcessedUgcPublicationList.ToList();

                var existingPublication = publicationList.FirstOrDefault(m => m.MessageId == message.MessageId);

                if (existingPublication != null)
                {
                    publicationList.Remove(existingPublication);
                }

                publicationList.Add(message);
                UploadVideoViewModel video = null;

                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    video = message.Video;
                    await XService.Instance.UploadClient.MakeUGCMessagesCacheCompatible(publicationList);
                }

                _notProcessedUgcPublicationList = new ConcurrentBag<PublishUgcMessage>(publicationList);

                var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, NotProcessedUgcPublicationCacheKey);
                await CacheService.Instance.StoreObjectAsync(_notProcessedUgcPublicationList.ToList(), key, CacheDurationInMn.None);

                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    message.Video = video;
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Empties the retry list, handing each post to QueueRetryHandler, then saves back the
        /// posts whose delay had not yet elapsed. A second call made while a flush is running
        /// returns at once.
        /// </summary>
        async Task FlushNotProcessedUgcPublications()
        {
            if (IsProcessingRetries)
            {
                return;
            }

            IsProcessingRetries = true;
            // Started empty, so CheckPublicationRetryElapsedTime collects only this flush's
            // delayed posts.
            _ignoredRetries = new List<PublishUgcMessage>();

            if (_notProcessedUgcPublicationList != null)
            {
                if (_notProcessedUgcPublicationList.Count > 0)
                {
                    var parameters = new Dictionary<string, string>();
                    parameters.Add(" ", _notProcessedUgcPublicationList.Count.ToString());
                    AppLogger.Instance.TrackEvent("Retry UgcPublications", parameters);
                }
                // The field is read again on each pass, and the handlers can replace it with a new
                // bag, so the loop runs until the current bag is empty.
                while (!_notProcessedUgcPublicationList.IsEmpty)
                {
                    if (_notProcessedUgcPublicationList.TryTake(out PublishUgcMessage publication))
                    {
                        // The post being uploaded right now is taken out and not handled here.
                        if (CurrentUgcPublicationId != publication.MessageId)
                        {
                            // Cleared so that PublishUgcMessage counts the retry as a new attempt
                            // instead of treating it as a failed post sent again.
                            publication.IsFailed = false;
                            await QueueRetryHandler(publication);
                        }
                    }
                }
            }

            // Delayed posts are saved back one by one, each call persisting the list. With none,
            // the current bag is stored as it is.
            if (_ignoredRetries.Any())
            {
                foreach (var message in _ignoredRetries.ToList())
                {
                    await SaveUgcPublicationToRetry(message);
                }

                _ignoredRetries = new List<PublishUgcMessage>();
            }
            else
            {
                var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, NotProcessedUgcPublicationCacheKey);
                await CacheService.Instance.StoreObjectAsync(_notProcessedUgcPublicationList.Safe().ToList(), key, null).ConfigureAwait(false);
            }

            IsProcessingRetries = false;
        }

        /// <summary>
        /// Removes the first entry with the id and persists the rebuilt list; an unknown id
        /// rewrites the list unchanged.
        /// </summary>
        public async Task RemoveUgcPublicationRetry(Guid publicationId)
        {
            var publicationList = _notProcessedUgcPublicationList.ToList();

            var publication = publicationList.FirstOrDefault(p => p.MessageId == publicationId);
            if (publication != null)
            {
                publicationList.Remove(publication);
            }

            _notProcessedUgcPublicationList = new ConcurrentBag<PublishUgcMessage>(publicationList);

            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                await XService.Instance.UploadClient.MakeUGCMessagesCacheCompatible(publicationList);
            }

            var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, NotProcessedUgcPublicationCacheKey);
            await CacheService.Instance.StoreObjectAsync(_notProcessedUgcPublicationList.ToList(), key, null);
        }

        /// <summary>
        /// Removes the post from the failed list and persists it, and passes the post's images and
        /// video thumbnail to ClearUgcFailedImageFromCache. An empty id, or a list not loaded yet,
        /// does nothing.
        /// </summary>
        public async Task RemoveFailedUgcPublication(Guid publicationId)
        {
            if (publicationId == Guid.Empty || _savedFailedUgcs == null)
            {
                return;
            }

            var publication = _savedFailedUgcs.FirstOrDefault(p => p.MessageId == publicationId);
            if (publication != null)
            {
                if (publication.IsVideo)
                {
                    // A thumbnail is cleared only when no other saved post has a thumbnail with
                    // the same Image value.
                    if (publication.Video?.Thumbnail != null && !_savedFailedUgcs.Any(f => f.MessageId != publication.MessageId && f.Video?.Thumbnail?.Image == publication.Video.Thumbnail.Image))
                    {
                        await XService.Instance.UploadClient.ClearUgcFailedImageFromCache(publication.Video.Thumbnail);
                    }
                }

                foreach (UploadImageViewModel image in publication.Images)
                {
                    // Each image is cleared only when no other saved post holds an image with the
                    // same Image value, so shared files stay for the posts still using them.
                    if (!_savedFailedUgcs.Any(f => f.MessageId != publication.MessageId && f.Images.Safe().FirstOrDefault(i => i.Image == image.Image) != null))
                    {
                        await XService.Instance.UploadClient.ClearUgcFailedImageFromCache(image);
                    }
                }

                _savedFailedUgcs.Remove(publication);
            }

            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                await XService.Instance.UploadClient.MakeUGCMessagesCacheCompatible(_savedFailedUgcs);
            }

            var key = CacheService.Instance.ComputeCacheKey(RootCacheKey, SavedFailedUgcPublicationCacheKey);
            await CacheService.Instance.StoreObjectAsync(_savedFailedUgcs.ToList(), key, null);
            EltariaMvxMessenger.Instance.Publish(new UpdateUGCsNotProcessedMessage(publication, UpdateUGCsNotProcessedMessage.State.Removed, this));

            // On iOS each remaining saved post is passed to ResetUGCMessageFromCache after the
            // list has been stored.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                foreach (var savedUGC in _savedFailedUgcs)
                {
                    await XService.Instance.UploadClient.ResetUGCMessageFromCache(savedUGC);
                }
            }
        }
        #endregion

        #region Exception state

        /// <summary>
        /// Reports a cancelled upload for the post and clears the current publication id.
        /// </summary>
        void SetExceptionState(PublishUgcMessage message)
        {
            CurrentUgcPublicationId = Guid.Empty;
            UploadProgressViewModel = new UploadProgressViewModel { IsCancelled = true };

            EltariaMvxMessenger.Instance.Publish(new ReportUgcCreationProgressMessage(this, UploadProgressViewModel, message.MessageId));
        }
        #endregion

        #region Error messages

        /// <summary>
        /// A stored message is shown as a warning. A null or empty message is replaced by fallback
        /// text and shown as an error: the retries-failed text when isFailed is true, otherwise the
        /// retry text.
        /// </summary>
        void ShowErrorMessage(bool isFailed = false)
        {
            ToastMessageType toastMessage = ToastMessageType.Warning;

            if (_errorMessage == null || ((_errorMessage is string) && string.IsNullOrEmpty((string)_errorMessage)))
            {
                toastMessage = ToastMessageType.Error;
                _errorMessage = isFailed ? EmbeddedResources.Ugc.TxtSubmitContentFailedRetriesToast : EmbeddedResources.Ugc.TxtFailedContentRetryMessage;
            }

            // On iOS the toast is sent with ToastDestination.Active.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                ToastMessagingService.Instance.SendToast(this, toastMessage, _errorMessage, MvxMsgToast.ToastLength.Long, ToastDestination.Active);
            }
            else
            {
                ToastMessagingService.Instance.SendToast(this, toastMessage, _errorMessage, MvxMsgToast.ToastLength.Long);
            }
        }
        #endregion

        #endregion
    }
}
