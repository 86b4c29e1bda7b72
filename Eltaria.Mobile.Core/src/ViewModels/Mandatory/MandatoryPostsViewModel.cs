/*
 * Shows a list of posts passed in at navigation, refreshes it from MandatoryService, and keeps
 * single items in step with reaction, comment, share, translation and player messages. PrepareImpl
 * stores the navigation parameter, and Initialize then builds PostsList from it, so Prepare must
 * run first. Commands open profiles, categories, reaction details and post detail. After post
 * detail returns, the list may drop the item and is always refreshed, and an empty refresh closes
 * the screen. Messenger subscriptions last from ViewCreated to ViewDestroy; each handler finds its
 * item by post id and ignores ids that are not in this list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.Party;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Audio;
using Eltaria.Mobile.Core.Messenging.ExternalActivation;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Messenging.Translation;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.Search;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;

namespace Eltaria.Mobile.Core.ViewModels.Mandatory
{
    /// <summary>
    /// Wall view model for the posts handed over in Navigation; implements IWallViewModel so wall
    /// views can bind to it.
    /// </summary>
    public class MandatoryPostsViewModel : BaseViewModel<MandatoryPostsViewModel.Navigation>, IWallViewModel
    {
        private bool _isRefreshing;
        /// <summary>
        /// Set to true on every global player state message; nothing in this class sets it back to
        /// false.
        /// </summary>
        private bool _shouldCheckPlayerState;
        /// <summary>
        /// Backing field for CurrentlyFocusedPost, which DoShowLikesPopOver reads; the likes
        /// pop-over does nothing while it is null.
        /// </summary>
        private EltariaPostSdo _currentlyPostSdo;
        private EltariaPostSdo _selectedPost;
        private bool _isLoadingNextPosts;
        /// <summary>
        /// Assign through PostsList rather than this field, so podcast state is updated and the
        /// change is raised.
        /// </summary>
        private SocObservableCollection<PostMoblockViewModel> _postsList;
        /// <summary>
        /// Item most recently changed by a message handler; the handlers raise it again after
        /// assigning, because SetProperty does not notify when the same instance is assigned twice
        /// in a row.
        /// </summary>
        private PostMoblockViewModel _postToUpdate;
        private bool _noPostInList;

        /// <summary>
        /// Tokens are filled by Subscribe and passed by ref to Unsubscribe in ViewDestroy, so they
        /// must outlive the view between those calls.
        /// </summary>
        MvxSubscriptionToken _likeDoneSubscriptionToken;
        MvxSubscriptionToken _shareDoneSubscriptionToken;
        MvxSubscriptionToken _commentDoneSubscriptionToken;
        MvxSubscriptionToken _translatedPostSubscriptionToken;
        MvxSubscriptionToken _shareLoadingSubscriptionToken;
        MvxSubscriptionToken _globalPlayerStateUpdatedMessage;
        
        public override void ViewCreated()
        {
            // Subscriptions are made once the view exists and are paired with UnsubscribeMsg in
            // ViewDestroy.
            SubscribeMsg();
            base.ViewCreated();
        }
        
        public override void ViewDestroy(bool viewFinishing = true)
        {
            UnsubscribeMsg();
            base.ViewDestroy(viewFinishing);
        }
        
        public override void ViewAppeared()
        {
            // Hides the bottom navigation each time the screen appears, including when returning
            // from post detail.
            this.IsBottomNavigationVisible(false);
            base.ViewAppeared();
        }

        public override Task Initialize()
        {
            // InitializeLogic does its work synchronously and returns an already completed task.
            return InitializeLogic();
        }

        /// <summary>
        /// Each command property returns a new command instance on every read, so bindings hold the
        /// instance they first read.
        /// </summary>
        public IMvxAsyncCommand<Guid?> ShowUserDetailCommand => new MvxAsyncCommand<Guid?>(DoShowUserDetailCommand);
        public IMvxAsyncCommand<PostMoblockViewModel> ShowChannelsAndCategoriesActionSheetCommand => new MvxAsyncCommand<PostMoblockViewModel>(DoShowChannelsAndCategoriesActionSheet);
        public MvxAsyncCommand<object> ShowLikesPopOverCommand => new MvxAsyncCommand<object>(DoShowLikesPopOver);
        public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefreshCommand);
        public IMvxAsyncCommand<PostMoblockViewModel> ShowPostCommand => new MvxAsyncCommand<PostMoblockViewModel>(DoShowPost);
        public IMvxAsyncCommand<CategoryLightSdo> NavigateToCategoryCommand =>
            new MvxAsyncCommand<CategoryLightSdo>(DoNavigateToCategoryCommand);

        public bool CommentsRequested { get; set; }

        /// <summary>
        /// Reports 0 when PostsList has not been assigned yet.
        /// </summary>
        public int PostsCount => PostsList?.Count ?? 0;

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public bool ShouldCheckPlayerState
        {
            get => _shouldCheckPlayerState;
            set => SetProperty(ref _shouldCheckPlayerState, value);
        }

        public EltariaPostSdo CurrentlyFocusedPost
        {
            get => _currentlyPostSdo;
            set => SetProperty(ref _currentlyPostSdo, value);
        }

        public EltariaPostSdo SelectedPost
        {
            get => _selectedPost;
            set => SetProperty(ref _selectedPost, value);
        }

        public bool IsLoadingNextPosts
        {
            get => _isLoadingNextPosts;
            set => SetProperty(ref _isLoadingNextPosts, value);
        }

        public SocObservableCollection<PostMoblockViewModel> PostsList
        {
            get => _postsList;
            set
            {
                // Unlike the other properties, this setter does not compare values: it always
                // updates podcast state on the new collection and raises the change, even for the
                // same instance.
                _postsList = value;
                _postsList?.UpdatePodcastsInPosts();
                RaisePropertyChanged(() => PostsList);
            }
        }

        public PostMoblockViewModel PostToUpdate
        {
            get => _postToUpdate;
            set => SetProperty(ref _postToUpdate, value);
        }

        public bool NoPostInList
        {
            get => _noPostInList;
            set => SetProperty(ref _noPostInList, value);
        }

        /// <summary>
        /// Set only in PrepareImpl; InitializeLogic dereferences it without a null check.
        /// </summary>
        Navigation _nav { get; set; }

        #region Navigation and Prepare

        protected override void PrepareImpl(Navigation parameter)
        {
            _nav = parameter;
        }

        #endregion

        private Task InitializeLogic()
        {
            try
            {
                IsLoading = true;

                // The comparison with true is false both for null and for empty Posts, so
                // Navigation(null) and an empty list both give an empty collection; NoPostInList
                // is not changed here.
                if (_nav.Posts?.Any() == true)
                {
                    var tempList = new List<PostMoblockViewModel>();

                    foreach (var post in _nav.Posts.Safe())
                    {
                        // Each post becomes a moblock with a null first argument and this view
                        // model's type as its origin.
                        tempList.Add(post.ToPostMoblockViewModel(null, typeof(MandatoryPostsViewModel)));
                    }

                    // Built in a temporary list and assigned once, so the setter's podcast update
                    // and notification run a single time.
                    PostsList = new SocObservableCollection<PostMoblockViewModel>(tempList);
                }
                else
                {
                    PostsList = new SocObservableCollection<PostMoblockViewModel>();
                }

                IsLoading = false;
            }
            catch (Exception e)
            {
                // Conversion failures go to ManageViewModelException, and finally clears IsLoading
                // on both paths.
                ManageViewModelException(e);
            }
            finally
            {
                IsLoading = false;
            }

            return Task.CompletedTask;
        }

        private PostMoblockViewModel GetPostMoblock(Guid postId)
        {
            // Returns the first item whose post id matches, or null; every message handler treats
            // null as 'not shown here' and returns.
            return PostsList.Safe().FirstOrDefault(vm => vm.Post.Id == postId);
        }

        #region "Commands"

        private Task DoShowUserDetailCommand(Guid? userId)
        {
            return UserProfileService.Instance.ShowUserProfile(userId);
        }

        private async Task DoShowChannelsAndCategoriesActionSheet(PostMoblockViewModel vm)
        {
            // With exactly one category, the sheet is skipped and the item's own command navigates
            // straight to that category.
            if (vm.FirstCategoryOrChannel.IsCategory && vm.Post.CategoryList.Count() == 1)
            {
                await vm.NavigateToCategoryCommand.ExecuteAsync(vm.FirstCategoryOrChannel.Category);
                return;
            }

            // With exactly one channel and no categories, a channel activation event is published
            // and this screen closes instead of opening the sheet; every other mix opens
            // ChannelsAndCategoriesActionSheetViewModel.
            if (vm.FirstCategoryOrChannel.IsChannel && vm.Post.ChannelIds.Count() == 1 && !vm.Post.CategoryList.Any())
            {
                EltariaMvxMessenger.Instance.Publish(new MvxChangeChannelActivationEvent(this,
                    vm.FirstCategoryOrChannel.Channel.Id));

                await Close();

                return;
            }

            await NavigationService.Instance.Navigate<ChannelsAndCategoriesActionSheetViewModel, ChannelsAndCategoriesActionSheetViewModel.Navigation>(new ChannelsAndCategoriesActionSheetViewModel.Navigation(vm));
        }     
        
        public async Task DoShowLikesPopOver(object senderView = null)
        {
            // Reaction details need a post id, so nothing opens until a post is focused.
            if (CurrentlyFocusedPost == null)
            {
                return;
            }
            
            try
            {
                await NavigationService.Instance
                    .Navigate<CustomReactionDetailViewModel, CustomReactionDetailViewModel.Navigation>(
                        new CustomReactionDetailViewModel.Navigation(commentId: null, postId: CurrentlyFocusedPost.Id));
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private async Task DoRefreshCommand()
        {
            // Offline, refresh returns at once without touching the list or IsRefreshing.
            if (!ResilienceService.Instance.IsConnected)
            {
                return;
            }

            try
            {
                IsRefreshing = true;

                // Replaces the whole list with a fresh server copy rather than merging into the
                // current items.
                var posts = await MandatoryService.Instance.GetPostsList(CancellationToken, true);

                var moblocks = new List<PostMoblockViewModel>();

                foreach (var post in posts)
                {
                    moblocks.Add(post.ToPostMoblockViewModel(null, typeof(MandatoryPostsViewModel)));
                }

                PostsList = new SocObservableCollection<PostMoblockViewModel>(moblocks);

                // An empty result closes the screen; for example, after the last listed post is
                // opened and cleared, the follow-up refresh returns none and the screen closes.
                if (!PostsList.Any())
                {
                    await NavigationService.Instance.Close(this);
                }
                
                IsRefreshing = false;
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private async Task DoShowPost(PostMoblockViewModel viewModel)
        {
            // Taps are ignored while the initial load runs or when the item has no post.
            if (viewModel.Post == null || IsLoading)
            {
                return;
            }

            try
            {
                MyContentPostResult result = null;
                // The callback forwards the detail service's busy state to IsBusy, and
                // CommentsRequested is passed so the detail can open on comments.
                result = await PostDetailService.Instance.ShowDetail(PostDetailNavigation.Create(viewModel, viewModel.BookmarkInfos), isBusy =>
                {
                    IsBusy = isBusy;
                }, CommentsRequested, CancellationToken);

                // Matches only a non-null result whose ShouldClearMustRead is true; the item is
                // removed locally so it is gone before the refresh below returns.
                if (result is {ShouldClearMustRead: true})
                {
                    PostsList.Remove(viewModel);
                    await RaisePropertyChanged(() => PostsList);
                }
                
                // A refresh runs after every detail visit, whatever the result, and may close this
                // screen when no posts remain.
                await RefreshCommand.ExecuteAsync();
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private Task DoNavigateToCategoryCommand(CategoryLightSdo category)
        {
            // A null category or an ongoing load cancels the navigation with a completed task.
            if(category == null || IsLoading){ return Task.CompletedTask; }

            // Search receives both the name and the id of the chosen category.
            SearchViewModel.Navigation nav = new SearchViewModel.Navigation
            {
                CategoryName = category.Name,
                CategoryId = category.Id,
            };
            return NavigationService.Instance.Navigate<SearchViewModel, SearchViewModel.Navigation>(nav);
        }

        #endregion

        #region Messages
        
        private void SubscribeMsg()
        {
            // Each handler is registered with its own token field so it can be released
            // individually.
            EltariaMvxMessenger.Instance.Subscribe<ReactionDoneMessage>(ref _likeDoneSubscriptionToken, LikeDone);
            EltariaMvxMessenger.Instance.Subscribe<ShareDoneMessage>(ref _shareDoneSubscriptionToken, ShareDone);
            EltariaMvxMessenger.Instance.Subscribe<CommentDoneMessage>(ref _commentDoneSubscriptionToken, CommentDone);
            EltariaMvxMessenger.Instance.Subscribe<TranslatedPostMessage>(ref _translatedPostSubscriptionToken, TranslatedPost);
            EltariaMvxMessenger.Instance.Subscribe<ShareLoadingMessage>(ref _shareLoadingSubscriptionToken, ShareLoading);
            EltariaMvxMessenger.Instance.Subscribe<GlobalPlayerStateUpdatedMessage>(ref _globalPlayerStateUpdatedMessage, OnGlobalPlayerUpdatedReceived);
        }

        private void UnsubscribeMsg()
        {
            EltariaMvxMessenger.Instance.Unsubscribe<ReactionDoneMessage>(ref _likeDoneSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ShareDoneMessage>(ref _shareDoneSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ShareDoneMessage>(ref _commentDoneSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<TranslatedPostMessage>(ref _translatedPostSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<TranslatedPostMessage>(ref _shareLoadingSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<GlobalPlayerStateUpdatedMessage>(ref _globalPlayerStateUpdatedMessage);
        }
        
        /// <summary>
        /// async void because the messenger takes a void handler. Exceptions from the awaited work
        /// are not returned to any caller; they are reported here.
        /// </summary>
        private async void LikeDone(ReactionDoneMessage message)
        {
            try
            {
                await HandleLikeDoneOnWall(message);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private async Task HandleLikeDoneOnWall(ReactionDoneMessage message)
        {
            // Reactions on posts that are not in this list are ignored before any network call.
            PostMoblockViewModel postMoblock = GetPostMoblock(message.PostId);

            if (postMoblock == null)
            {
                return;
            }

            // Fetches the post again by an equal Guid with CancellationToken.None, so the fetch is
            // not cancelled through the view model's token.
            EltariaPostSdo post = await PostService.Instance.GetByIdAsync(new Guid(message.PostId.ToString()), CancellationToken.None, true);

            if (post == null)
            {
                return;
            }

            // The moblock takes the fetched post before its reaction fields and buttons are
            // adjusted below.
            postMoblock.Post = post;

            if (postMoblock.SocialActionButtonsViewModel?.Reactions != null)
            {
                // When the buttons view model's reaction differs from the fetched one, the fetched
                // reaction is copied, and its per-type counts are copied only when they are
                // non-null.
                if (postMoblock.SocialActionButtonsViewModel?.Reactions?.MyReactionType !=
                    post.MyReaction)
                {
                    if (post.ReactionsCountPerType != null)
                    {
                        postMoblock.Post.ReactionsCountPerType = post.ReactionsCountPerType;
                    }

                    postMoblock.Post.MyReaction = post.MyReaction;
                }
            }
            
            // Toggles wall buttons locally: all buttons are switched off, then the clicked type is
            // switched on unless it was already on; for example, with 'like' on, a 'like' message
            // leaves none on, while a 'love' message leaves only 'love' on.
            if (!string.IsNullOrEmpty(message.ReactionString))
            {
                string currentReactionType = postMoblock.Post.WallAvailableActions.FirstOrDefault(a => a.State == SocialButtonStateSdo.ON)?.ReactionType;

                bool isSameReactionTypeClicked = currentReactionType == message.ReactionString;

                foreach (var button in postMoblock.Post.WallAvailableActions)
                {
                    button.State = SocialButtonStateSdo.OFF;
                }

                if (!isSameReactionTypeClicked)
                {
                    postMoblock.Post.WallAvailableActions.FirstOrDefault(a => a.ReactionType == message.ReactionString).State = SocialButtonStateSdo.ON;
                }

            }
            
            // Assigning and then raising explicitly makes the view redraw this item even if it was
            // already PostToUpdate.
            PostToUpdate = postMoblock;

            await RaisePropertyChanged(() => PostToUpdate);
        }

        private void CommentDone(CommentDoneMessage message)
        {
            HandleCommentDoneOnWall(message);
        }

        private void HandleCommentDoneOnWall(CommentDoneMessage message)
        {
            PostMoblockViewModel postMoblock = GetPostMoblock(message.PostId);

            if (postMoblock == null)
            {
                return;
            }

            // On iOS the existing buttons view model is updated in place; elsewhere it is rebuilt
            // from the moblock with HomeViewModel as its type.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                postMoblock.SocialActionButtonsViewModel.UpdatePostDatas(postMoblock);
            }
            else
            {
                postMoblock.SocialActionButtonsViewModel =
                    new SocialActionButtonsViewModel(
                        postMoblock, 
                        typeof(HomeViewModel),
                        postMoblock.ChannelId, 
                        postMoblock);
            }
            
            PostToUpdate = postMoblock;
            // Raised without awaiting, because this handler is synchronous.
            RaisePropertyChanged(() => PostToUpdate);
        }
        
        private void ShareDone(ShareDoneMessage message)
        {
            HandleShareDoneOnWall(message);
        }

        private void HandleShareDoneOnWall(ShareDoneMessage message)
        {
            PostMoblockViewModel postMoblock = GetPostMoblock(message.PostId);

            if (postMoblock == null)
            {
                return;
            }

            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                postMoblock.SocialActionButtonsViewModel.UpdatePostDatas(postMoblock);
            }
            else
            {
                // Keeps MandatoryPostsViewModel as the buttons' type only when the item records it
                // as its origin; any other origin falls back to HomeViewModel.
                var type = postMoblock.ViewModelFromType == typeof(MandatoryPostsViewModel) ? typeof(MandatoryPostsViewModel) : typeof(HomeViewModel);
                
                postMoblock.SocialActionButtonsViewModel =
                    new SocialActionButtonsViewModel(
                        postMoblock, 
                        type,
                        postMoblock.ChannelId, 
                        postMoblock);
            }
        }
        
        private void TranslatedPost(TranslatedPostMessage message)
        {
            // Finds the item by the translated post's id; title and text are taken from the
            // translated post before it replaces Post.
            PostMoblockViewModel postMoblock  = GetPostMoblock(message.TranslatedPost.Id);

            if (postMoblock == null)
            {
                return;
            }

            postMoblock.Title = message.TranslatedPost?.WallTitle();
            postMoblock.Text = message.TranslatedPost?.WallText();

            postMoblock.Post = message.TranslatedPost;
        }

        private void ShareLoading(ShareLoadingMessage message)
        {
            PostMoblockViewModel postMoblock = GetPostMoblock(message.PostId);

            if (postMoblock == null)
            {
                return;
            }

            // Only the share button's loading flag changes; the rest of the item is left as it is.
            postMoblock.SocialActionButtonsViewModel.IsShareLoading = message.IsLoading;
        }
        
        private void OnGlobalPlayerUpdatedReceived(GlobalPlayerStateUpdatedMessage message)
        {
            // A null message is ignored and leaves ShouldCheckPlayerState unchanged.
            if (message == null)
            {
                return;
            }
            
            // Podcast state is refreshed only when the list has items, but the player-state flag
            // below is raised either way.
            if (PostsList.Safe().Any())
            {
                PostsList.UpdatePodcastsInPosts();
            }

            ShouldCheckPlayerState = true;
        }

        #endregion

        #region Nested types

        /// <summary>
        /// Parameter passed to PrepareImpl; Posts may be null or empty, and both lead to an empty
        /// list.
        /// </summary>
        public class Navigation
        {
            public IList<EltariaPostSdo> Posts { get; set; }
            
            public Navigation(IList<EltariaPostSdo> posts)
            {
                Posts = posts;
            }
        }
        #endregion
    }
}
