/*
 * Queues like and unlike requests that could not be sent, keeps them in the cache service between
 * runs, and resends them later. Initialize loads both pending bags from the cache, and Flush
 * reloads them, resends each entry and then writes the bag back. Like and Unlike post through the
 * shared HTTP client and hand their pending bag, cache key and a matching lookup to
 * ConfigResilienceBag. When a resent request returns no success, the stored post is refreshed and
 * a ReactionDoneMessage is published with the reaction reversed.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Services.Cache;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Resilience.Interfaces;
using Eltaria.Mobile.Core.Services.SocialActions.Models;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Linq;

namespace Eltaria.Mobile.Core.Services.SocialActions;

public class ReactionsService : ServiceBase, IResilientService
{
    #region Lifecycle

    /// <summary>
    /// Prefix for both cache keys, so the two pending lists sit under one root.
    /// </summary>
    private const string RootKey = "ReactionsService";

    /// <summary>
    /// Computed per instance from the cache service, so the cache service must be reachable when
    /// the singleton is first built.
    /// </summary>
    private readonly string NotProcessedLikesCacheKey = CacheService.Instance.ComputeCacheKey(RootKey, "NotProcessedLikesList");
    private readonly string NotProcessedUnlikesCacheKey = CacheService.Instance.ComputeCacheKey(RootKey, "NotProcessedUnlikesList");

    private static ReactionsService _instance;
    static readonly object Instancelock = new object();
    /// <summary>
    /// Double-checked locking: the lock is only taken while no instance exists, and the inner check
    /// stops two threads that both saw null from each creating one.
    /// </summary>
    public static ReactionsService Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new ReactionsService();
                    }
                }
            }

            return _instance;
        }
    }

    /// <summary>
    /// Null until Initialize or Flush loads them, so Like and Unlike pass null bags if called
    /// before that.
    /// </summary>
    ConcurrentBag<ReactionsRequest> _notProcessedLikesList { get; set; }
    ConcurrentBag<UnReactionsRequest> _notProcessedUnlikesList { get; set; }

    #endregion

    #region Public methods

    /// <summary>
    /// Both loads run at once because each touches only its own bag and cache key.
    /// </summary>
    public async Task Initialize()
    {
        await Task.WhenAll(new List<Task>()
        {
            LoadNotProcessedLikesList(),
            LoadNotProcessedUnlikesList()
        }).ConfigureAwait(false);
    }

    public async Task Flush()
    {
        // Reloads both bags first, so the drain loops below never read a null bag and also resend
        // entries stored by an earlier run.
        await Initialize().ConfigureAwait(false);
        await Task.WhenAll(new List<Task>()
        {
            FlushNotProcessedLikesList(),
            FlushNotProcessedUnlikesList()
        }).ConfigureAwait(false);
    }

    public IObservable<ReactionResult> Like(ReactionsRequest request)
    {
        // The path is formatted with the request's TryCount, while the plain path is passed
        // separately to ConfigResilienceBag.
        return SimpleWebApiHttpClient.Instance
            .ResilientPost<ReactionsRequest, ReactionResult, LikeAction, LikeResponsePcl>(
                RetryPolicyHelper.FormatPath("/Actions/Like", request.TryCount),
                request,
                FilterExceptionFromSpam)
            .ConfigResilienceBag<ReactionsRequest, ReactionResult, LikeAction, LikeResponsePcl>("/Actions/Like", NotProcessedLikesCacheKey, _notProcessedLikesList, (r) =>
            {
                // A pending like matches only when both post id and target network are equal, so
                // the same post liked on two networks gives two entries.
                return _notProcessedLikesList.Safe().FirstOrDefault(a => a.ObjectToPost.PostId == r.ObjectToPost.PostId &&
                                                                           a.ObjectToPost.TargetNetworkType == r.ObjectToPost.TargetNetworkType);
            }, (error) => 
            {
                // Answers true only for a reached daily limit or KindAlreadyUsed; every other
                // error code gives false.
                var apiErrorCode = EltariaApiErrorCodeHelper.GetApiErrorCode(error);

                if (apiErrorCode.IsDailyLimitReached() ||
                    apiErrorCode == ApiErrorCode.KindAlreadyUsed)
                {
                    return true;
                }

                return false;
            });
    }

    /// <summary>
    /// Returns false for every exception.
    /// </summary>
    bool FilterExceptionFromSpam(Exception ex)
    {
        return false;
    }

    void RetryLike(ReactionsRequest request)
    {
        // The task is not awaited, so Flush can finish and store the bag before these resends
        // complete.
        Task.Run(async () =>
        {
            var result = await Like(request);
            // A null result skips the update, but a result with a null Response counts as no
            // success.
            if (result != null && result.Response?.Success != true)
            {
                await UpdatePostOnNoSuccess(request.ObjectToPost.PostId, true, request.ObjectToPost.TargetNetworkType, request.ObjectToPost.LikeType).ConfigureAwait(false);
            }
        }).ConfigureAwait(false);
    }

    public IObservable<UnReactionsResult> Unlike(UnReactionsRequest request)
    {
        return SimpleWebApiHttpClient.Instance
            .ResilientPost<UnReactionsRequest, UnReactionsResult, SocLikeRequestPcl, LikeResponsePcl>(
                RetryPolicyHelper.FormatPath("/Actions/UnLike", request.TryCount),
                request)
            .ConfigResilienceBag<UnReactionsRequest, UnReactionsResult, SocLikeRequestPcl, LikeResponsePcl>("/Actions/UnLike", NotProcessedUnlikesCacheKey, _notProcessedUnlikesList, (r) =>
            {
                // Unlikes match on PotId alone, and the null-conditional chain lets two entries
                // with missing ObjectToPost match each other.
                return _notProcessedUnlikesList.Safe().FirstOrDefault(a => a?.ObjectToPost?.PotId == r?.ObjectToPost?.PotId);
            });
    }

    void RetryUnlike(UnReactionsRequest request)
    {
        Task.Run(async () =>
        {
            var result = await Unlike(request);
            if (result != null && result.Response?.Success != true)
            {
                // Unlikes carry no network or reaction type, so the post update always uses
                // EchoBoost and a null reaction.
                await UpdatePostOnNoSuccess(request.ObjectToPost.PotId, false, SocialNetworkNameSdo.EchoBoost, null).ConfigureAwait(false);
            }
        }).ConfigureAwait(false);
    }

    #endregion

    #region Private methods

    private async Task LoadNotProcessedLikesList()
    {
        var cachedList = await CacheService.Instance.GetObjectAsync<List<ReactionsRequest>>(NotProcessedLikesCacheKey, nameof(LoadNotProcessedLikesList));
        // A missing cache entry gives an empty bag rather than null, so later Count and IsEmpty
        // calls are always on an object.
        if (cachedList != null)
        {
            _notProcessedLikesList = new ConcurrentBag<ReactionsRequest>(cachedList);
        }
        else
        {
            _notProcessedLikesList = new ConcurrentBag<ReactionsRequest>();
        }
    }

    private async Task LoadNotProcessedUnlikesList()
    {
        var cachedList = await CacheService.Instance.GetObjectAsync<List<UnReactionsRequest>>(NotProcessedUnlikesCacheKey, nameof(LoadNotProcessedUnlikesList));
        if (cachedList != null)
        {
            _notProcessedUnlikesList = new ConcurrentBag<UnReactionsRequest>(cachedList);
        }
        else
        {
            _notProcessedUnlikesList = new ConcurrentBag<UnReactionsRequest>();
        }
    }

    private async Task FlushNotProcessedLikesList()
    {
        // The retry count is tracked before draining, since the loop below empties the bag.
        if (_notProcessedLikesList.Count > 0)
        {
            var _config = new Dictionary<string, string>()
            {
                { " ", _notProcessedLikesList.Count.ToString() }
            };
            AppLogger.Instance.TrackEvent("Retry likes", _config);
        }

        // Each loop takes one entry; an entry with TryCount above 3 is still taken, but it is
        // dropped without a resend. For example, with TryCounts 1 and 4, only the first is resent.
        while (!_notProcessedLikesList.IsEmpty)
        {
            var likeAction = default(ReactionsRequest);
            if (_notProcessedLikesList.TryTake(out likeAction) && likeAction.TryCount <= 3)
            {
                RetryLike(likeAction);
            }
        }

        // Written after the drain, so this stores whatever is left in the bag at that moment.
        await CacheService.Instance.StoreObjectAsync(_notProcessedLikesList.ToList(), NotProcessedLikesCacheKey, null, nameof(FlushNotProcessedLikesList)).ConfigureAwait(false);
    }

    private async Task FlushNotProcessedUnlikesList()
    {
        // Same counting as for likes, with a named key in the event data.
        if (_notProcessedUnlikesList.Count > 0)
        {
            var _config = new Dictionary<string, string>()
            {
                { "UnlikesNumberToRetry", _notProcessedUnlikesList.Count.ToString() }
            };
            AppLogger.Instance.TrackEvent("Retry unlikes", _config);
        }

        while (!_notProcessedUnlikesList.IsEmpty)
        {
            var unlikeAction = default(UnReactionsRequest);
            // Unlikes use the same cut-off: TryCount 3 is resent, 4 is dropped.
            if (_notProcessedUnlikesList.TryTake(out unlikeAction) && unlikeAction.TryCount <= 3)
            {
                RetryUnlike(unlikeAction);
            }
        }

        // Stores the unlike bag's contents after the drain, as for likes.
        await CacheService.Instance.StoreObjectAsync(_notProcessedUnlikesList.ToList(), NotProcessedUnlikesCacheKey, null, nameof(FlushNotProcessedUnlikesList)).ConfigureAwait(false);
    }

    /// <summary>
    /// isLiked is the action that failed; the message flips it so listeners go back to the earlier
    /// state.
    /// </summary>
    private async Task UpdatePostOnNoSuccess(Guid postId, bool isLiked, SocialNetworkNameSdo socialNetwork, PostAndCommentReactionTypeSdo? reactionType)
    {
        // Returns early when the post is not found, so no message is published for an unknown
        // post.
        var post = await PostService.Instance.GetByIdAsync(postId, default(System.Threading.CancellationToken), false);
        if (post == null)
        {
            return;
        }

        await SocialActionUpdaterService.Instance.UpdatePostAfterSocialActionAsync(post);
        // Example: a failed like of post P sends IsLiked false for P on its network with the
        // request's reaction type.
        EltariaMvxMessenger.Instance.Publish(new ReactionDoneMessage(this) { PostId = postId, TargetNetworkType = socialNetwork, IsLiked = !isLiked, Reaction = reactionType }, false);
    }
    #endregion
}
