/*
 * Lets the user set, switch or clear their reaction, and opens the reaction detail screen for the
 * item this view model belongs to. Exactly one of Parent (comment), ParentPost (post) or
 * ParentChat (chat message) is expected to be set, and each method checks them in that order, so
 * the first non-null one decides the target. DoUpdateReaction first updates the local counts and
 * MyReactionType and announces every derived property. Only then does it send the change through
 * the comment service, the post messenger path or SignalR, and it clears the matching reactions
 * cache. Any exception is logged and swallowed.
 */
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.WebAPI.ApiRequests.Comments;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.PostComments;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.DataObject.User;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Eltaria.Mobile.Core.ViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions
{
    public class ReactionsViewModel : BaseReactionsViewModel
    {
        private CommentViewModel _parent;
        public CommentViewModel Parent
        {
            get => _parent;
            set => SetProperty(ref _parent, value);
        }

        private PostMoblockViewModel _parentPost;
        public PostMoblockViewModel ParentPost
        {
            get => _parentPost;
            set => SetProperty(ref _parentPost, value);
        }

        private OriginalReactionsViewModel _parentChat;
        public OriginalReactionsViewModel ParentChat
        {
            get => _parentChat;
            set => SetProperty(ref _parentChat, value);
        }

        /// <summary>
        /// A new command is created on every read of this property.
        /// </summary>
        public IMvxAsyncCommand ShowReactionsDetailCommand =>
                    new MvxAsyncCommand(ShowReactionsDetail);

        public IMvxAsyncCommand<PostAndCommentReactionTypeSdo?> UpdateReactionCommand =>
            new MvxAsyncCommand<PostAndCommentReactionTypeSdo?>(DoUpdateReaction);

        /// <summary>
        /// Comments pass their id as the first navigation argument and posts pass theirs as the
        /// second. A missing comment or post completes without navigating, and so does the case
        /// where no parent is set.
        /// </summary>
        public Task ShowReactionsDetail()
        {
            if (Parent != null)
            {
                return Parent.CommentPost == null 
                            ? Task.CompletedTask 
                            : NavigationService.Instance.Navigate<CustomReactionDetailViewModel, CustomReactionDetailViewModel.Navigation>(new CustomReactionDetailViewModel.Navigation(Parent.CommentPost.Id, null));
            }
            else if (ParentPost != null)
            {
                return ParentPost.Post == null 
                            ? Task.CompletedTask
                            : NavigationService.Instance.Navigate<CustomReactionDetailViewModel, CustomReactionDetailViewModel.Navigation>(new CustomReactionDetailViewModel.Navigation(null, ParentPost.Post.Id));
            }
            else if(ParentChat != null)
            {
                // Chat messages use the three-argument navigation, which identifies the message
                // through its id and the group key and id.
                return NavigationService.Instance.Navigate<CustomReactionDetailViewModel, CustomReactionDetailViewModel.Navigation>(new CustomReactionDetailViewModel.Navigation(ParentChat.ParentMessageId, ParentChat.GroupKey, ParentChat.GroupId));
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// A null type, or the type the user already chose, means "remove my reaction"; any other
        /// type replaces the current one. For example, with Like at 2, Love at 1 and MyReactionType
        /// Love, choosing Like removes the Love entry, raises Like to 3 and sets MyReactionType to
        /// Like.
        /// </summary>
        public async Task DoUpdateReaction(PostAndCommentReactionTypeSdo? type)
        {
            try
            {
                var reactionToDelete = MyReactionType;

                // When MyReactionType is null and type is null, the lookup finds no entry, so only
                // the null assignment takes effect.
                if (reactionToDelete == type || type == null)
                {
                    // An entry is decremented while it still has more than one reaction. At
                    // exactly one it is removed from the collection rather than kept at zero.
                    var r = AllReactions.Safe().Where(r => r.ReactionType == MyReactionType)?.FirstOrDefault();
                    if (r != null && r.Count > 1)
                        r.Count--;
                    else if(r != null && r.Count == 1)
                        AllReactions.Remove(r);

                    MyReactionType = null;
                }
                else
                {
                    // The previous reaction is taken off first, so the total only grows by one
                    // when the user switches types.
                    var removedReaction = AllReactions.Safe().Where(r => r.ReactionType == reactionToDelete)?.FirstOrDefault();
                    if (removedReaction != null && removedReaction.Count > 1)
                        removedReaction.Count--;
                    else if (removedReaction != null && removedReaction.Count == 1)
                        AllReactions.Remove(removedReaction);

                    var isAlreadyExisted = AllReactions.Safe().Where(r => r.ReactionType == type.Value)?.FirstOrDefault();
                    if (isAlreadyExisted != null)
                        isAlreadyExisted.Count++;
                    else
                    {
                        // The setter is used here instead of adding to the existing collection, so
                        // a collection is created before the first reaction is added.
                        if (AllReactions == null)
                            AllReactions = new MvxObservableCollection<ReactionViewModel>();

                        AllReactions.Add(new ReactionViewModel
                        {
                            Count = 1,
                            ReactionType = type.Value,
                            UpdateDate = DateTime.Now,
                            Users = new List<UserLightSdo>()
                        });
                    }

                    MyReactionType = type;
                }

                // Counts and entries were changed in place and not through the setters, so every
                // dependent binding is announced by hand here.
                await RaisePropertyChanged(() => AllReactions);
                await RaisePropertyChanged(() => LastThreeReactions);
                await RaisePropertyChanged(() => ReactionNumber);
                await RaisePropertyChanged(() => ReactionNumberLabel);
                await RaisePropertyChanged(() => HasReactions);
                await RaisePropertyChanged(() => DidReact);
                await RaisePropertyChanged(() => ShouldShowReactionButton);
                await RaisePropertyChanged(() => ShouldShowReactionView);


                // The local state above is already changed before any remote call, and it is not
                // rolled back if a call throws.
                if (Parent != null)
                {
                    // DidReact now shows the state after the update, so false means the reaction
                    // was just removed and the server delete is sent.
                    if (!DidReact)
                    {
                        await PostCommentService.Instance.DeleteReactionToCommentAsync(Parent.CommentPost.Id);
                    }
                    else
                    {
                        await PostCommentService.Instance.AddReactionToCommentAsync(Parent.CommentPost.Id, new AddReactionRequest
                        {
                            Context = TrackingService.Instance.ActionContext,
                            ReactionType = type.Value
                        });
                    }

                    await PostCommentService.Instance.ClearReactionsCache(Parent.CommentPost.Id);

                    EltariaMvxMessenger.Instance.Publish(new UpdateCommentReactionDone(this)
                    {
                        Comment = Parent
                    });
                }
                else if (ParentPost != null)
                {
                    // The post's own data object is updated from this view model, and this
                    // instance is set back onto the post's action buttons so both show the same
                    // state.
                    ParentPost.Post.ReactionsCountPerType = AllReactions.ToViewModel();
                    ParentPost.Post.MyReaction = MyReactionType;
                    ParentPost.Post.LikeNumber = ReactionNumber;
                    ParentPost.SocialActionButtonsViewModel.Reactions = this;

                    // This call is not awaited, so DoUpdateReaction continues without waiting for
                    // the publish and the cache clear to finish.
                    LikeUnlikeProcessForPost(ParentPost.Post, ParentPost.ChannelId, type);
                }
                else if (ParentChat != null)
                {
                    // Chat reactions are sent over SignalR, and each request names the message
                    // together with its group key and group id.
                    if (!DidReact)
                    {
                        await SignalRService.Instance.DeleteMessageReaction(new RemoveChatMessageReactionRequestSdo
                        {
                            Id = ParentChat.ParentMessageId,
                            TargetedGroup = GroupKey,
                            TargetedGroupId = GroupId
                        });
                    }
                    else
                    {
                        await SignalRService.Instance.ReactToMessage(new ChatMessageReactionRequestSdo
                        {
                            Id = ParentChat.ParentMessageId,
                            Reaction = type.Value,
                            TargetedGroup = GroupKey,
                            TargetedGroupId = GroupId
                        });
                    }

                    await ChatService.Instance.ClearReactionsCache(GroupKey, GroupId, ParentChat.ParentMessageId);
                }
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }

        /// <summary>
        /// Publishes the reaction change for the post, then clears the post's reactions cache.
        /// Failures are logged here because the caller does not await this method.
        /// </summary>
        private async Task LikeUnlikeProcessForPost(EltariaPostSdo post, Guid? channelId, PostAndCommentReactionTypeSdo? type)
        {
            try
            {
                // The second argument, !DidReact, is true when the user's reaction has just been
                // removed.
                EltariaMvxMessenger.Instance.Publish(new ReactionUpdateMessage(this, !DidReact, post, SocialNetworkNameSdo.eltaria, channelId, type, null));

                await PostService.Instance.ClearReactionsCache(post.Id);
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
