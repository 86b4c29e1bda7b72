/*
 * A single shared instance subscribes to reaction, share, comment and bookmark messages on the app
 * messenger and turns each one into work: cache updates, API requests, updated posts, and
 * follow-up messages announcing that the action is done. The instance is created on first access
 * through a double-checked lock, and its constructor registers all five handlers. All handlers
 * except share run on thread-pool threads. Like results from the API go through
 * HandleLikeUnlikeResponse, which can open a reconnect screen and then replay the same message. A
 * separate subject relays post index payloads pushed through PostSocIndexed to its observers.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Push.Payload;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Client.Clients.ExceptionHandling;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Enums.Presentation;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.SocialActions;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.MessageBus.Messages.Bookmark;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Cache;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Errors;
using Eltaria.Mobile.Core.Services.MoblockCache;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.SocialActions.Models;
using Eltaria.Mobile.Core.ViewModels.SocialNetworks;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.DataObject.Bookmark;
using Eltaria.Mobile.Core.Services.Channels;
using System.Reactive.Subjects;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;

namespace Eltaria.Mobile.Core.MessageBus
{
	public class MessageBus
	{
		/// <summary>
		/// Guards creation of the shared instance in Initialize.
		/// </summary>
		private static readonly object Instancelock = new object();
		/// <summary>
		/// The tokens are kept in fields for the whole life of the bus, so the subscriptions stay
		/// attached to them.
		/// </summary>
		private readonly MvxSubscriptionToken _likeUnlikeToken;
		private readonly MvxSubscriptionToken _shareToken;
		private readonly MvxSubscriptionToken _commentToken;
		private readonly MvxSubscriptionToken _bookmarkToken;
		private readonly MvxSubscriptionToken _bookmarkCreatedToken;

		/// <summary>
		/// Stays null until Initialize first runs.
		/// </summary>
		private static MessageBus _instance;

		/// <summary>
		/// As an Rx Subject, it passes each value only to observers subscribed at that moment;
		/// earlier values are not replayed.
		/// </summary>
		private Subject<PostSocIndexedPayloadSdo> _postSocIndexedObservable;

		public static MessageBus Instance
		{
			get
			{
				Initialize();
				return _instance;
			}
		}

		/// <summary>
		/// Each subscription is made in order and any exception is logged and swallowed, so a
		/// failure leaves the later subscriptions unmade. The subject is created last and exists
		/// only if every subscription succeeded.
		/// </summary>
		public MessageBus()
		{
			try
			{
				// Handlers that wait on network or storage run on the thread pool; share is taken
				// on the main thread and moves its own work off it.
				EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<ReactionUpdateMessage>(ref _likeUnlikeToken, async message => await LikeUnlikeReceived(message));

				EltariaMvxMessenger.Instance.SubscribeOnMainThread<ShareMessage>(ref _shareToken, ShareMessageReceived);

				EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<CommentMessage>(ref _commentToken, 
					async message => await CommentMessageReceived(message));
				EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<BookmarkPostUpdateMessage>(ref _bookmarkToken, 
					async message => await BookmarkMessageReceived(message));
				EltariaMvxMessenger.Instance.SubscribeOnThreadPoolThread<BookmarkCreatedMessage>(ref _bookmarkCreatedToken, 
					async message => await BookmarkCreatedMessageReceived(message));
				_postSocIndexedObservable = new Subject<PostSocIndexedPayloadSdo>();
			}
			catch (Exception ex)
			{
				AppLogger.Instance.TrackException(ex);
			}
		}

		/// <summary>
		/// Can be called any number of times; once the instance exists, it returns without taking
		/// the lock.
		/// </summary>
		public static void Initialize()
		{
			// prevent uninitialized
			if (_instance == null)
			{
				lock (Instancelock)
				{
					// prevent two threads from initializing
					if (_instance == null)
					{
						_instance = new MessageBus();
					}
				}
			}
		}

		/// <summary>
		/// IsBookmarked gives the new state: the post's bookmark info is created or updated when
		/// true and removed when false.
		/// </summary>
		private async Task BookmarkMessageReceived(BookmarkPostUpdateMessage message)
		{
			if (message.IsBookmarked)
			{
				message.Post.BookmarkInfos ??= new BookmarkSdo();
				// A missing bookmark id is stored as Guid.Empty.
				message.Post.BookmarkInfos.BokId = message.BokId ?? Guid.Empty;
			}
			else
				message.Post.BookmarkInfos = null;

			// The key combines the channel type name with the current company's bookmarks
			// identifier, so clearing it makes the bookmarks list reload.
			var key = CacheService.Instance.ComputeCacheKey(
				ChannelType.MyBookmarks.ToString(), 
				EltariaApp.Instance.CurrentCompany.MyBookmarksIdentifier.ToString());

			var t1 = MoblockCacheService.Instance.StorePostInCache(message.Post);
			var t2 = CacheService.Instance.ClearCacheAsync(key);
			// Storing the post and clearing the list run concurrently; the awaited task faults if
			// either fails, and nothing here catches it.
			await Task.WhenAll(t1, t2);
		}

		/// <summary>
		/// A new bookmark only needs the cached bookmarks list cleared; the post itself is not
		/// stored here.
		/// </summary>
		private async Task BookmarkCreatedMessageReceived(BookmarkCreatedMessage message)
		{
			var key = CacheService.Instance.ComputeCacheKey(
				ChannelType.MyBookmarks.ToString(), 
				EltariaApp.Instance.CurrentCompany.MyBookmarksIdentifier.ToString());
			await CacheService.Instance.ClearCacheAsync(key);
		}
		/// <summary>
		/// Declared async void so it fits the messenger's callback; Task.Run keeps the share call
		/// off the main thread.
		/// </summary>
		private async void ShareMessageReceived(ShareMessage message)
		{
			var shareRequest = new ShareRequest
			{
				ObjectToPost = message.ToShareAction()
			};

			await Task.Run(() => ShareService.Instance.Share(shareRequest, false));
		}

		/// <summary>
		/// IsLiked is the state before the action: true sends an unlike, false sends a like, or a
		/// tweet like on the Twitter-plugin path. The stored post is updated before any request is
		/// sent.
		/// </summary>
		private async Task LikeUnlikeReceived(ReactionUpdateMessage message)
		{
			if (message?.Post == null) return;

			await SocialActionUpdaterService.Instance?.UpdatePostAfterSocialActionAsync(message.Post);

			if (message.IsLiked)
			{
				// The callback maps either the API response or its error into a
				// SocialActionApiResult and passes it on with the original message.
				ReactionsService.Instance.Unlike(new UnReactionsRequest() {ObjectToPost = message.ToSocLikeRequestPcl()})
					.Subscribe(async r =>
					{
						if (r?.Response != null)
						{
							var result = new SocialActionApiResult()
							{
								Succeeded = r.Response.Success,
								ResponseMessage = r.Response.Message
							};
							await HandleLikeUnlikeResponse(result, message);
						}
						else if (r.Error != null)
						{
							await HandleLikeUnlikeResponse(EltariaApiErrorCodeHelper.GetSocialActionApiResult(r.Error),
								message);
						}
					});
			}
			else
			{
				// Only for the Eltaria network with the Twitter share plugin on and no reaction
				// type. The tweet is liked by the post's Key instead of through ReactionsService.
				if (message.TargetNetworkType == SocialNetworkNameSdo.eltaria &&
				    EltariaApp.Instance.CurrentCompanyParameters.EnableTwitterSharePlugin &&
				    string.IsNullOrEmpty(message.ReactionTypeString))
				{
					// The Eltaria Like button is found by network and button type.
					var twitterAction = message.Post.WallAvailableActions.ToList()
						.FirstOrDefault(a => a.Network == SocialNetworkNameSdo.eltaria &&
						                     a.Type == SocialButtonTypeSdo.Like);

					if (twitterAction != null)
					{
						twitterAction.State = message.IsLiked ? SocialButtonStateSdo.OFF : SocialButtonStateSdo.ON;
					}

					await SocialActionUpdaterService.Instance.UpdatePostAfterSocialActionAsync(message.Post);

					// This path only sends the tweet like by Key and never calls
					// HandleLikeUnlikeResponse, so no toast or done message follows.
					await XService.Instance.TwitterClient.LikeTweet(message.Post.Key);
				}
				else
				{
					ReactionsService.Instance.Like(new ReactionsRequest() {ObjectToPost = message.ToLikeAction()})
						.Subscribe(async likeResult =>
						{
							if (likeResult?.Response != null)
							{
								var result = new SocialActionApiResult()
								{
									Succeeded = likeResult.Response.Success,
									ResponseMessage = likeResult.Response.Message
								};
								// A daily-limit text in an otherwise returned response turns the
								// result into a failure with the limit flag set.
								if (EltariaApiErrorCodeHelper.IsDailyLimitsReach(likeResult.Response.Message))
								{
									result.DailyLimitsReached = true;
									result.Succeeded = false;
								}

								await HandleLikeUnlikeResponse(result, message);
							}
							else if (likeResult.Error != null)
							{
								await HandleLikeUnlikeResponse(EltariaApiErrorCodeHelper.GetSocialActionApiResult(likeResult.Error),
									message);
							}
						});

					// This runs once Subscribe returns, without waiting for the API result.
					// Example: when "love" is chosen while "like" is ON, "like" is set OFF and
					// "love" flips from OFF to ON.
					if (!string.IsNullOrEmpty(message.ReactionTypeString))
					{
						foreach (var reaction in message.Post.WallAvailableActions)
						{
							if (reaction.ReactionType != message.ReactionTypeString)
							{
								reaction.State = SocialButtonStateSdo.OFF;
							}
						}

						var action = message.Post.WallAvailableActions.ToList()
							.FirstOrDefault(a => a.ReactionType == message.ReactionTypeString);

						action.State = action.State == SocialButtonStateSdo.OFF
							? SocialButtonStateSdo.ON
							: SocialButtonStateSdo.OFF;

						await SocialActionUpdaterService.Instance.UpdatePostAfterSocialActionAsync(message.Post);
					}
				}
			}
		}

		/// <summary>
		/// Each result leads to at most one outcome: a reconnect prompt, a limit or error toast, or
		/// the done messages, which only a success gets; a failure without text shows nothing.
		/// </summary>
		private async Task HandleLikeUnlikeResponse(SocialActionApiResult result, ReactionUpdateMessage message)
		{
			// A null result or message produces no outcome.
			if (result != null && message != null)
			{
				// The limit can be found in the response text or in the error code; either one
				// blocks the success branch by clearing Succeeded.
				if (EltariaApiErrorCodeHelper.IsDailyLimitsReach(result.ResponseMessage))
				{
					result.DailyLimitsReached = true;
					result.Succeeded = false;
				}

				if (result.ApiErrorCode == ApiErrorCode.DailyReactionLimitReached)
				{
					result.DailyLimitsReached = true;
					result.Succeeded = false;
				}

				// The reconnect screen opens for the message's network in reconnection mode; only
				// a Done result replays the whole LikeUnlikeReceived with the same message, which
				// updates the post again and resends the request.
				if (result.ApiErrorCode.IsReConnectionNeeded())
				{
					var nav = await NavigationService.Instance.Navigate<SocialNetworkReconnectViewModel,
						SocialNetworkReconnectViewModel.Navigation, NavigationResults.EnumResult>(
						SocialNetworkReconnectViewModel.Navigation.Create(
							message.TargetNetworkType.ToAccessProvider(), SocialAuthorizationMode.Reconnection),
						default);
					if (nav?.Value == NavigationResults.SimpleResultType.Done)
					{
						await LikeUnlikeReceived(message);
					}
				}
				else
				{
					if (result.DailyLimitsReached)
					{
						// The network name is shown with its first letter upper-cased, e.g.
						// "eltaria" becomes "Eltaria".
						ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
							string.Format(EmbeddedResources.Share.TxtDailyReactionLimitReachedLabel,
								message.TargetNetworkType.ToString().ToFirstLetterUpperCase()),
							MvxMsgToast.ToastLength.Long);
					}
					else if (result.DailyLimitsReached)
					{
						ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
							string.Format(EmbeddedResources.Share.TxtDailyLimitReachedLabel,
								message.TargetNetworkType.ToString().ToFirstLetterUpperCase()),
							MvxMsgToast.ToastLength.Long);
					}
					else if (!result.Succeeded && message.Post != null && !string.IsNullOrEmpty(result.ResponseMessage))
					{
						ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, result.ResponseMessage,
							MvxMsgToast.ToastLength.Long);
					}
					else if (result.Succeeded && message.Post != null)
					{
						// IsLiked is inverted to report the new state: a message with IsLiked true
						// sent an unlike, so the published value is false.
						EltariaMvxMessenger.Instance.Publish<ReactionDoneMessage>(
							new ReactionDoneMessage(this)
							{
								PostId = message.Post.Id,
								TargetNetworkType = message.TargetNetworkType,
								IsLiked = !message.IsLiked,
								Reaction = message.Post.MyReaction,
								ReactionString = message.ReactionTypeString
							});

						EltariaMvxMessenger.Instance.Publish<SocialActionDoneMessage>(
							new SocialActionDoneMessage(this));

						// The caller's callback gets the same result, labelled Unlike or Like from
						// the state before the action.
						message.ResultAction?.Invoke(result.ToMessage(this,
							message.IsLiked ? SocialActionTypeEnum.Unlike : SocialActionTypeEnum.Like));

						// For the Eltaria network, the Like button is set to the new state before
						// the post is saved; other networks save the post unchanged.
						if (message.TargetNetworkType == SocialNetworkNameSdo.eltaria)
						{
							var likeAction = message.Post.WallAvailableActions.ToList().FirstOrDefault(a =>
								a.Network == SocialNetworkNameSdo.eltaria && a.Type == SocialButtonTypeSdo.Like);

							if (likeAction != null)
							{
								likeAction.State =
									message.IsLiked ? SocialButtonStateSdo.OFF : SocialButtonStateSdo.ON;
							}

							await SocialActionUpdaterService.Instance.UpdatePostAfterSocialActionAsync(message.Post);
						}
						else
						{
							await SocialActionUpdaterService.Instance.UpdatePostAfterSocialActionAsync(message.Post);
						}
					}
				}
			}
		}

		/// <summary>
		/// Reloads the post by id instead of using the message's copy, adjusts its comment state,
		/// updates and saves it, then publishes the new comment count. Any failure, including a
		/// missing post service result, is logged and swallowed.
		/// </summary>
		private async Task CommentMessageReceived(CommentMessage message)
		{
			try
			{
				if (message == null || message.Post == null)
				{
					return;
				}

				// The id goes through its string form; a value that does not parse as a Guid
				// throws and ends up in the catch below.
				var post = await PostService.Instance.GetByIdAsync(new Guid(message.Post.Id.ToString()), CancellationToken.None);

				if (post != null)
				{
					post.SetCommentAdded(message.IsAdded);
					await SocialActionUpdaterService.Instance.UpdatePostAfterSocialActionAsync(post);
					await PostService.Instance.UpdateAsync(post);

					EltariaMvxMessenger.Instance.Publish<CommentDoneMessage>(
						new CommentDoneMessage(this)
						{
							PostId = message.Post.Id,
							TargetNetworkType = message.TargetNetworkType,
							CommentNumber = post.CommentNumber,
							Comment = message.Comment
						});
				}
			}
			catch (Exception ex)
			{
				AppLogger.Instance.TrackException(ex);
			}
		}
		/// <summary>
		/// Exposed only as IObservable, so callers can subscribe but cannot push values.
		/// </summary>
		public IObservable<PostSocIndexedPayloadSdo> PostSocIndexedObservable => _postSocIndexedObservable;

		/// <summary>
		/// Rx calls each current observer synchronously on the caller's thread.
		/// </summary>
		public void PostSocIndexed(PostSocIndexedPayloadSdo message)
		{
			_postSocIndexedObservable.OnNext(message);
		}
	}
}
