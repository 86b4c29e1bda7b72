/*
 * Drives the home wall. It loads a list of moblocks (pinned blocks and posts) for the home page or
 * a chosen channel through MoblockService, which reports a cache callback and an API callback. It
 * pages further posts with a continuation token and patches single posts in place when messenger
 * messages report likes, shares, comments, translations, bookmarks, matches or podcast state.
 * CurrentRequest is the shared state: it holds the channel, page and paging descriptor, and any
 * result whose channel differs from it is dropped. The constructor subscribes to messages,
 * Initialize loads the home page, and ViewAppearing reattaches the gallery handler and reloads the
 * mandatory banner and content-creation info.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Mobile;
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Share.Video;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;
using Eltaria.Mobile.Core.ViewModels.Ugc.Article;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Extensions.DataObjectsExtensions;
using Eltaria.Mobile.Common.Models.Cache;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.CrossPlugins.YoutubePlayer;
using Eltaria.Mobile.Core.CrossPlugins.YoutubePlayer.Messages;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MessageBus.Messages.Bookmark;
using Eltaria.Mobile.Core.MessageBus.Messages.Posts;
using Eltaria.Mobile.Core.MessageBus.Messages.Tracking;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Audio;
using Eltaria.Mobile.Core.Messenging.Home;
using Eltaria.Mobile.Core.Messenging.Share;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Messenging.Translation;
using Eltaria.Mobile.Core.Messenging.WorldCup;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Channels;
using Eltaria.Mobile.Core.Services.ExperienceLayer;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Home;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Newsroom;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Posts.Fullscreen;
using Eltaria.Mobile.Core.Services.Posts.Models;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Security;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.Tracking.Models;
using Eltaria.Mobile.Core.Services.Translation;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Channels;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Enums;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Live;
using Eltaria.Mobile.Core.ViewModels.Mandatory;
using Eltaria.Mobile.Core.ViewModels.MyUgc;
using Eltaria.Mobile.Core.ViewModels.NewUserProfile.View;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Search;
using Eltaria.Mobile.Core.ViewModels.Share;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;
using Eltaria.Mobile.Core.ViewModels.UgcPublication;
using Eltaria.Mobile.Core.ViewModels.WorldCup;

namespace Eltaria.Mobile.Core.ViewModels.Home
{
    public class HomeViewModel : BaseViewModel
    {
        #region Fields

        /// <summary>
        /// Backs CurrentRequest: the channel id, name and type, the page number and the
        /// PostListDescriptor with its continuation token; results and pages are matched against
        /// its ChannelId.
        /// </summary>
        private LoadPostRequest _currentRequest;
        /// <summary>
        /// Backs CurrentlyFocusedPost, which DoShowLikesPopOver needs before it can open the
        /// reactions detail.
        /// </summary>
        private EltariaPostSdo _currentlyPostSdo;
        private bool _isLoading;
        private bool _shouldDisplayMandatoryBanner;
        private bool _isRefreshing;
        private bool _isCompanyChanging;
        private bool _moBlocksLoaded;
        private bool _isChangingChannel;
        private bool _isMoBlockListEmpty;
        private bool _isLoadingNextPosts;
        private MvxObservableCollection<MoblockViewModel> _moblocks;
        private LiveHeaderViewModel _liveHeader;
        /// <summary>
        /// Backs PostToUpdate, the single post view model that the view is told to redraw after an
        /// in-place change.
        /// </summary>
        private PostMoblockViewModel _postToUpdate;
        private bool _noMorePost;
        private SocObservableCollection<ShareWorkerItemViewModel> _shareWorkerItems;
        private RootViewModel _rootViewModel;
        /// <summary>
        /// Holds the subscription from the latest GetHomePage call; each call overwrites it with
        /// the new subscription.
        /// </summary>
        private IDisposable _getHomePageDisposable;
        /// <summary>
        /// Holds the subscription from the latest GetChannel call; each call overwrites it the same
        /// way.
        /// </summary>
        private IDisposable _getChannelDisposable;
        /// <summary>
        /// Filled by ManageMandatoryBanner, pruned by UpdateMandatoryListTokenMessageReceived and
        /// read by DoGoToMandatoryPosts; it may be null until the banner has loaded.
        /// </summary>
        private IList<EltariaPostSdo> _mandatoryPosts;

        #region tokens

        /// <summary>
        /// Each token is filled by reference in SubscribeMessages and released in
        /// UnsubscribeMessages, so a new message type needs an entry in both methods.
        /// </summary>
        private MvxSubscriptionToken _bookmarkSubscriptionToken;
        private MvxSubscriptionToken _changeChannelSubscriptionToken;
        private MvxSubscriptionToken _commentDoneSubscriptionToken;
        private MvxSubscriptionToken _companyChangedSubscriptionToken;
        private MvxSubscriptionToken _likeDoneSubscriptionToken;
        private MvxSubscriptionToken _shareDoneSubscriptionToken;
        private MvxSubscriptionToken _shareLoadingSubscriptionToken;
        private MvxSubscriptionToken _translatedPostSubscriptionToken;
        private MvxSubscriptionToken _refreshPostToken;
        private MvxSubscriptionToken _shareWorkerToken;
        private MvxSubscriptionToken _shareWorkerCanceledToken;
        private MvxSubscriptionToken _shareWorkerClearToken;
        private MvxSubscriptionToken _updateMandatoryListToken;
        private MvxSubscriptionToken _updateTranslatedPostToken;
        private MvxSubscriptionToken _updateMatchDatasToken;
        private MvxSubscriptionToken _updatePostInListToken;
        private MvxSubscriptionToken _globalPlayerStateUpdatedMessage;

        #endregion
        
        /// <summary>
        /// HandleLikeDoneOnWall raises a property-changed notification under this field's name
        /// after a reaction is applied, so bindings can refresh like state; it is a plain field,
        /// not a property.
        /// </summary>
        public bool LikeActionNeedsUpdates;
        #endregion
        
        #region ViewModelLifeCycle

        public override Task Initialize()
        {
            // The wall load and the device integrity check run inside InitializeLogic, which
            // reports its own exceptions.
            return InitializeLogic();
        }

        public override void ViewAppearing()
        {
            // The base runs first, then the gallery handler is attached and the banner and content
            // info start loading.
            base.ViewAppearing();
            DoViewAppearing();
        }

        public override void ViewDisappearing()
        {
            // The order is reversed from appearing: own teardown happens before the base call.
            DoViewDisappearing();
            base.ViewDisappearing();
        }

        public override void ViewAppeared()
        {
            DoViewAppeared();
            base.ViewAppeared();
            // IsBottomNavigationVisible also runs inside DoViewAppeared, so it runs both before
            // and after the base call.
            this.IsBottomNavigationVisible();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            // Only on Android are the messenger subscriptions released when the view is destroyed;
            // on other platforms they stay active and the handlers keep receiving messages.
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                base.ViewDestroy(viewFinishing);
                UnsubscribeMessages();
            }
            else
            {
                base.ViewDestroy(viewFinishing);
            }
        }

        private void RootViewModelOnPropertyChanged(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Mirrors RootViewModel's live header into this view model; the match works because
            // both properties share the name LiveHeader.
            if (propertyChangedEventArgs.PropertyName == nameof(LiveHeader))
            {
                LiveHeader = RootViewModel.LiveHeader;
            }
        }

        #endregion

        #region Commands

        public IMvxAsyncCommand GoToMandatoryPostsCommand
        {
            get
            {
                // Each getter builds a new command object on every access, so no execution state
                // is shared between two reads of the same command property.
                return new MvxAsyncCommand(DoGoToMandatoryPosts);
            }
        }

        public IMvxAsyncCommand<PostMoblockViewModel> ShowChannelsAndCategoriesActionSheetCommand
        {
            get
            {
                return new MvxAsyncCommand<PostMoblockViewModel>(DoShowChannelsAndCategoriesActionSheet);
            }
        }

        /// <summary>
        /// Gets the refresh command.
        /// </summary>
        /// <value>The refresh command.</value>
        public IMvxAsyncCommand RefreshCommand
        {
            get
            {
                return new MvxAsyncCommand(DoRefresh);
            }
        }

        public IMvxAsyncCommand LoadNextPostsCommand
        {
            get
            {
                return new MvxAsyncCommand(DoLoadNextPosts);
            }
        }

        /// <summary>
        /// Gets the command to show pop over the likes.
        /// </summary>
        /// <value>The command to show likes.</value>
        public MvxAsyncCommand<object> ShowLikesPopOverCommand
        {
            get
            {
                return new MvxAsyncCommand<object>(DoShowLikesPopOver);
            }
        }
        
        /// <summary>
        /// Gets the command to show the moblock.
        /// </summary>
        /// <value>The moblock showed.</value>
        public IMvxAsyncCommand<MoblockViewModel> MoblockClickedCommand
        {
            get
            {
                return new MvxAsyncCommand<MoblockViewModel>(DoMoblockClicked);
            }
        }

        /// <summary>
        /// Shows the select channel command.
        /// </summary>
        public IMvxAsyncCommand ShowSelectChannelCommand
        {
            get
            {
                return new MvxAsyncCommand(DoShowSelectChannel);
            }
        }

        /// <summary>
        /// Shows my bookmarks.
        /// </summary>
        public IMvxAsyncCommand ShowMyBookmarksCommand
        {
            get
            {
                return new MvxAsyncCommand(DoShowMyBookmarks);
            }
        }

        /// <summary>
        /// Shows the my Contents list
        /// </summary>
        public IMvxAsyncCommand ShowMyContentsCommand
        {
            get
            {
                return new MvxAsyncCommand(DoShowMyContents);
            }
        }

        /// <summary>
        /// Gets the show user detail command.
        /// </summary>
        public IMvxAsyncCommand<Guid?> ShowUserDetailCommand
        {
            get
            {
                return new MvxAsyncCommand<Guid?>(DoShowUserDetailCommand);
            }
        }
        
        /// <summary>
        /// Searchs the specified search term.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="searchTerm">Search term.</param>
        public IMvxAsyncCommand<string> SearchCommand
        {
            get
            {
                return new MvxAsyncCommand<string>(DoSearch);
            }
        }

        #endregion

        #region Do command

        /// <summary>
        /// Does the go to mandatory posts command.
        /// </summary>
        /// <returns>The go to mandatory posts command.</returns>
        private Task DoGoToMandatoryPosts()
        {
            // Exactly one mandatory post opens its detail directly; zero, several, or a list that
            // has not loaded yet all go to the mandatory list screen with the list as it stands.
            if (_mandatoryPosts?.Count == 1)
            {
                var postMoblockVm = _mandatoryPosts.FirstOrDefault().ToPostMoblockViewModel(null, typeof(MandatoryPostsViewModel));
                // The busy callback lets the detail service turn this view model's busy indicator
                // on and off while it loads.
                return PostDetailService.Instance.ShowDetail(PostDetailNavigation.Create(postMoblockVm, postMoblockVm.BookmarkInfos, null, null, null, false, false, true), isBusy => { IsBusy = isBusy; }, false, CancellationToken);
            }

            return Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance.Navigate<MandatoryPostsViewModel, MandatoryPostsViewModel.Navigation>(new MandatoryPostsViewModel.Navigation(_mandatoryPosts));
        }

        private Task DoShowChannelsAndCategoriesActionSheet(PostMoblockViewModel vm)
        {
            // A post with a single category skips the action sheet and navigates straight to that
            // category.
            if (vm.FirstCategoryOrChannel != null && vm.FirstCategoryOrChannel.IsCategory && vm.Post?.CategoryList?.Count() == 1)
            {
                return vm.NavigateToCategoryCommand.ExecuteAsync(vm.FirstCategoryOrChannel.Category);
            }

            // A post with one channel and no categories publishes a channel change, which this
            // view model itself receives in ChangeChannel and uses to reload the wall for that
            // channel.
            if (vm.FirstCategoryOrChannel != null && vm.FirstCategoryOrChannel.IsChannel && vm.Post.ChannelIds?.Count() == 1 && vm.Post?.CategoryList?.Count() == 0)
            {
                EltariaMvxMessenger.Instance.Publish(new MvxChangeChannelActivationEvent(this, vm.FirstCategoryOrChannel.Channel.Id));
                return Task.CompletedTask;
            }
            
            // Every other mix of channels and categories lets the user choose from the action
            // sheet.
            return NavigationService.Instance.Navigate<ChannelsAndCategoriesActionSheetViewModel, ChannelsAndCategoriesActionSheetViewModel.Navigation>(new ChannelsAndCategoriesActionSheetViewModel.Navigation(vm));
        }

        /// <summary>
        /// Does the refresh.
        /// </summary>
        /// <returns>The refresh.</returns>
        private async Task DoRefresh()
        {
            // A refresh is skipped while one is running, before any request exists, or when
            // ResilienceService reports no connection.
            if (IsRefreshing || CurrentRequest == null || !ResilienceService.Instance.IsConnected)
            {
                return;
            }
            try
            {
                IsRefreshing = true;
                // The live header reload, the wall reload and the clearing of share details run
                // together and are joined by Task.WhenAll below.
                var liveHeaderTask = RootViewModel?.GetLiveHeaderCommand.ExecuteAsync();
                var isHome = CurrentRequest.IsHomePage;
                var channelId = CurrentRequest.ChannelId;
                var channelType = CurrentRequest.ChannelType;
                var requestShareDetails = PostService.Instance.ClearShareDetails();
                Task getChannelTask;
                // ApiOnly mode makes HandleMoblockResultFromApi replace the list instead of
                // publishing a new-posts message, and it lets GetHomePage run even though a
                // request already exists. IsRefreshing is set back to false where a result is
                // applied in HandleMoblockResultFromCache or in the error callbacks, not at the
                // end of this method.
                if (isHome)
                {
                    getChannelTask = GetHomePage(GetRequestReturnMode.ApiOnly);
                }
                else
                {
                    getChannelTask = GetChannel(channelId, channelType, GetRequestReturnMode.ApiOnly);
                }
                
                await Task.WhenAll(liveHeaderTask, getChannelTask, requestShareDetails); 
                LiveHeader = RootViewModel?.LiveHeader;
            }
            catch(Exception e)
            {
                // On failure every loading flag is cleared so spinners stop, and MoBlocksLoaded is
                // set so empty-state views can show.
                IsLoadingNextPosts = false;
                IsLoading = false;
                IsRefreshing = false;
                MoBlocksLoaded = true;
                IsRefreshing = false;
                ManageViewModelException(e);
            }
        }

        /// <summary>
        /// Loads the next posts.
        /// </summary>
        private async Task DoLoadNextPosts()
        {
            // ShouldNotLoadNextPosts blocks overlapping loads, loads during a refresh, and loads
            // once the continuation token is empty.
            if (ShouldNotLoadNextPosts())
                return;
            try
            {
                IsLoadingNextPosts = true;
                // The page number is bumped before the call; GetNextPosts sends a clone, so later
                // changes to CurrentRequest do not alter the request in flight.
                CurrentRequest.Page++;
                var result = await Task.Run(GetNextPosts);

                // A result is dropped when it is null, empty, or belongs to a channel other than
                // the current one, for example after the user switched channels while the page was
                // loading.
                if (!ShouldHandleLoadNextResult(result))
                {
                    IsLoadingNextPosts = false;
                    return;
                }

                // Storing the new token drives pagination; an empty token makes
                // ShouldNotLoadNextPosts refuse every further load.
                CurrentRequest.PostListDescriptor.ContinuationToken = result.ContinuationToken;

                if (Moblocks != null && result != null && result.Posts.Safe().Any())
                {
                    var tempList = result.Posts.ToPostMoblockViewModels(CurrentRequest.ChannelId, typeof(HomeViewModel));
                    
                    // Podcast play state is applied to the new posts before they are added, so
                    // they show the current player state.
                    tempList.UpdatePodcastsInPosts();

                    Moblocks.AddRange(tempList);

                    // On iOS an extra Moblocks change notification is raised after AddRange.
                    if (EltariaApp.Instance.CurrentDevice.IsIos)
                    {
                        await Task.Run(RaisePropertyMoblocksIOS);
                    }
                }

                // At the end of the list (empty token), if the descriptor holds fewer keys than
                // PostsCount, ids of loaded posts are appended. With exactly 20 posts and 5 new
                // ones, Skip(15) appends the 5 new ids. With 35 posts, Skip(20) appends the ids of
                // posts 21 to 35.
                if (CurrentRequest.PostListDescriptor.ContinuationToken.IsEmpty() && CurrentRequest.PostListDescriptor.PostsKeys.Count() < PostsCount)
                {
                    if (PostsCount == 20)
                    {
                        CurrentRequest.PostListDescriptor.PostsKeys.AddRange(Moblocks.Safe().OfType<PostMoblockViewModel>().Skip(PostsCount - result.Posts.Safe().Count()).Select(p => p.Post.Id));
                    }
                    else
                    {
                        CurrentRequest.PostListDescriptor.PostsKeys.AddRange(Moblocks.Safe().OfType<PostMoblockViewModel>().Skip(20).Select(p => p.Post.Id));
                    }
                }
                IsLoadingNextPosts = false;

                result = null;
            }
            catch(Exception e)
            {
                // On failure every loading flag is cleared, as in DoRefresh, and the exception
                // goes to the shared handler.
                IsLoadingNextPosts = false;
                IsLoading = false;
                IsRefreshing = false;
                MoBlocksLoaded = true;
                ManageViewModelException(e);
            }
        }

        private bool ShouldNotLoadNextPosts()
        {
            // Returns true while a page or refresh is loading, or when a descriptor exists whose
            // continuation token is empty.
            return IsLoadingNextPosts || IsRefreshing || (CurrentRequest != null && CurrentRequest.PostListDescriptor != null && (CurrentRequest.PostListDescriptor.ContinuationToken).IsEmpty());
        }

        private async Task<LoadNextPostsResult> GetNextPosts()
        {
            // The request is cloned, the call is made, and the last value the observable emits is
            // taken; LastOrDefaultAsync gives null if nothing is emitted, which
            // ShouldHandleLoadNextResult rejects.
            return await MoblockService.Instance.LoadNextPosts((LoadPostRequest)CurrentRequest?.Clone()).LastOrDefaultAsync();
        }

        private bool ShouldHandleLoadNextResult(LoadNextPostsResult result)
        {
            // RequestedChannelId is compared with the current channel so that a page started for
            // an earlier channel is not appended to the new one.
            if (result == null || result.RequestedChannelId != CurrentRequest.ChannelId || !result.Posts.Safe().Any())
                return false;
            return true;
        }

        private Task RaisePropertyMoblocksIOS()
        {
            return RaisePropertyChanged(() => Moblocks);
        }

        /// <summary>
        /// Does the show pop over the likes.
        /// </summary>
        /// <returns>The show likes pop over.</returns>
        public async Task DoShowLikesPopOver(object senderView = null)
        {
            // CurrentlyFocusedPost is set from outside through its public property; with none set,
            // nothing opens.
            if (CurrentlyFocusedPost == null)
            {
                return;
            }

            // The reactions detail is opened for the focused post's id; the first navigation
            // argument is passed as null.
            await NavigationService.Instance.Navigate<CustomReactionDetailViewModel, CustomReactionDetailViewModel.Navigation>(new CustomReactionDetailViewModel.Navigation(null,  CurrentlyFocusedPost.Id));
        }

        /// <summary>
        /// Does the moblock clicked.
        /// </summary>
        /// <returns>The moblock clicked.</returns>
        /// <param name="moblockViewModel">moblock view model.</param>
        private async Task DoMoblockClicked(MoblockViewModel moblockViewModel)
        {
            try
            {
                // The busy flag stays on while the detail service works and is turned off on both
                // the success path and the failure path.
                IsBusy = true;

                // Call the item service in a task to avoid blocking user navigation
                var channelChanged = await Task.Run(async () => await MoblockDetailService.Instance.ShowDetail(moblockViewModel, CancellationToken));

                if (channelChanged)
                {
                    await DoRefresh();
                }
                
                IsBusy = false;
            }
            catch(Exception ex)
            {
                ManageViewModelException(ex);
                IsBusy = false;
            }
        }

        private async Task DoShowSelectChannel()
        {
            try
            {
                // Opens the channel picker with the current channel name and waits for the channel
                // the user picks; the result is null when the picker is dismissed.
                var channel = await NavigationService.Instance.Navigate<ChannelsViewModel, ChannelsViewModel.Navigation, ChannelSdo>(new ChannelsViewModel.Navigation(CurrentRequest?.ChannelName));

                // Channel could be null if dialog is closed
                if (CurrentRequest == null)
                {
                    // Creates a non-home request when none exists yet so the ChannelId comparison
                    // below has a request to read.
                    CurrentRequest = new LoadPostRequest(1, false);
                }

                // Only a different channel reloads; picking the current channel or dismissing the
                // picker leaves the wall as it is.
                if (channel != null && channel.Id != CurrentRequest.ChannelId)
                {
                    // The order matters: loaded flag cleared, list emptied, channel recorded in
                    // CurrentRequest, then a load from both cache and API. IsChangingChannel is
                    // set for the duration of the load.
                    MoBlocksLoaded = false;
                    Moblocks.Safe().Clear();
                    SetCurrentChannel(channel);
                    IsChangingChannel = true;
                    await GetChannel(channel.Id, channel.GetPostListType(), GetRequestReturnMode.Both);
                    IsChangingChannel = false;
                }
            }
            catch (Exception)
            {
            }
        }

        private async Task DoShowMyBookmarks()
        {
            // Unlike DoShowSelectChannel, the list is not cleared first; the loaded flag is
            // cleared and then set again once the GetChannel call returns.
            var myBookmarksChannel = await ChannelsService.Instance.GetMyBookmarksChannel();

            if (myBookmarksChannel != null)
            {
                MoBlocksLoaded = false;
                
                SetCurrentChannel(myBookmarksChannel);
                await GetChannel(myBookmarksChannel.Id, myBookmarksChannel.GetPostListType(), GetRequestReturnMode.Both);

                MoBlocksLoaded = true;
            }
        }

        /// <summary>
        /// Does the show my contents.
        /// </summary>
        /// <returns>The show my contents.</returns>
        private Task DoShowMyContents()
        {
            return Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance.Navigate<MyContentsViewModel>();
        }

        /// <summary>
        /// Does the show user detail command.
        /// </summary>
        /// <returns>The show user detail command.</returns>
        /// <param name="userId">User identifier.</param>
        private Task DoShowUserDetailCommand(Guid? userId)
        {
            return UserProfileService.Instance.ShowUserProfile(userId);
        }

        /// <summary>
        /// Does the search.
        /// </summary>
        /// <returns>The search.</returns>
        /// <param name="searchTerm">Search.</param>
        private Task DoSearch(string searchTerm)
        {
            // On iOS the typed term is ignored and the search screen opens with an empty term;
            // other platforms forward the term.
            if(EltariaApp.Instance.CurrentDevice.IsIos)
            {
                return Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance.Navigate<SearchViewModel, SearchViewModel.Navigation>(new SearchViewModel.Navigation
                {
                    SearchTerm = string.Empty
                });
            }

            return Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance.Navigate<SearchViewModel, SearchViewModel.Navigation>(new SearchViewModel.Navigation
                {
                    SearchTerm = searchTerm
                });
        }
      
        /// <summary>
        /// Zero when the list has not been created.
        /// </summary>
        public int MoblocksCount { get { return Moblocks?.Count ?? 0; } }
              
        /// <summary>
        /// Counts PostMoblockViewModel entries, which include the view models built from pinned
        /// moblocks in CreatePinnedMoblocks, not only plain posts.
        /// </summary>
        public int PostsCount { get { return Moblocks.Safe().Any() ? Moblocks.Safe().OfType<PostMoblockViewModel>().Count() : 0; } }
                
        public bool NoBookmarks
        {
            get
            {
                // True only on the bookmarks channel after loading has finished with an empty
                // list; the IsLoading and Moblocks setters raise it again.
                return CurrentRequest != null && CurrentRequest.ChannelType == ChannelType.MyBookmarks && MoBlocksLoaded && Moblocks.Safe().Any() == false;
            }
        }
        
        #endregion

        #region Constructor

        public HomeViewModel()
        {
            // RootViewModel is resolved lazily from IoC on first access. Messages are subscribed
            // at construction, so they are handled even before Initialize and while the view is
            // hidden.
            RootViewModel.PropertyChanged += RootViewModelOnPropertyChanged;
            SubscribeMessages();
        }

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the current request.
        /// </summary>
        /// <value>The current request.</value>
        public LoadPostRequest CurrentRequest
        {
            get { return _currentRequest; }
            // SetProperty notifies only when the reference changes; in-place edits, as in
            // SetCurrentChannel, raise the change by hand.
            set { SetProperty(ref _currentRequest, value); }
        }

        public EltariaPostSdo CurrentlyFocusedPost
        {
            get { return _currentlyPostSdo; }
            set { SetProperty(ref _currentlyPostSdo, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="HomeViewModel"/> is loading.
        /// </summary>
        /// <value><c>true</c> if is loading; otherwise, <c>false</c>.</value>
        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                // Notifies only on an actual change, and also raises IsNotLoading and NoBookmarks,
                // which depend on this flag.
                if (_isLoading != value)
                {
                    SetProperty(ref _isLoading, value);
                    RaisePropertyChanged(() => IsNotLoading);
                    RaisePropertyChanged(() => NoBookmarks);
                }
            }
        }
        
        public bool ShouldDisplayMandatoryBanner
        {
            get { return _shouldDisplayMandatoryBanner; }
            set
            {
                if (_shouldDisplayMandatoryBanner != value)
                {
                    SetProperty(ref _shouldDisplayMandatoryBanner, value);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="HomeViewModel"/> is refreshing.
        /// </summary>
        /// <value><c>true</c> if is refreshing; otherwise, <c>false</c>.</value>
        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set
            {
                if (_isRefreshing != value)
                {
                    SetProperty(ref _isRefreshing, value);
                }
            }
        }

        public bool IsCompanyChanging
        {
            get { return _isCompanyChanging; }
            set
            {
                if (_isCompanyChanging != value)
                {
                    SetProperty(ref _isCompanyChanging, value);
                }
            }
        }

        public bool MoBlocksLoaded
        {
            get { return _moBlocksLoaded; }
            set { SetProperty(ref _moBlocksLoaded, value); }
        }

        public bool IsChangingChannel
        {
            get { return _isChangingChannel; }
            set { SetProperty(ref _isChangingChannel, value); }
        }

        public bool IsMoBlockListEmpty
        {
            get
            {
                return _isMoBlockListEmpty;
            }
            set
            {
                // MoblocksCount is raised together with the flag so count bindings stay in step.
                SetProperty(ref _isMoBlockListEmpty, value);
                RaisePropertyChanged(() => MoblocksCount);
            }
        }

        public bool IsLoadingNextPosts
        {
            get { return _isLoadingNextPosts; }
            set { SetProperty(ref _isLoadingNextPosts, value); }
        }
        
        /// <summary>
        /// Posts to display in the wall.
        /// </summary>
        public MvxObservableCollection<MoblockViewModel> Moblocks
        {
            get
            {
                return _moblocks;
            }
            set
            {
                // Stored without SetProperty; the notifications are raised by hand at the end once
                // the list has been filtered.
                _moblocks = value;
                // The emptiness flag is computed from the list as passed in, before the iOS
                // filtering below removes any entries.
                IsMoBlockListEmpty = !_moblocks.Any();

                // iOS only: removes match posts whose prognosis can no longer change but which
                // have neither ended nor started. A match with CanChangePrognosis false,
                // MatchEnded false and IsMatchInProgress false is removed; one in progress is
                // kept.
                if (EltariaApp.Instance.CurrentDevice.IsIos && _moblocks?.OfType<PostMoblockViewModel>() != null)
                {
                    var pstLst = _moblocks.Safe().OfType<PostMoblockViewModel>().Where(pst => pst.MatchInfos != null)?.ToList();
                    if (pstLst != null && pstLst.Any())
                    {
                        // Matches are collected first and removed in a separate pass.
                        var postToDelete = new List<PostMoblockViewModel>();
                        for (int i = 0; i < pstLst.Count(); i++)
                        {
                            if (pstLst.ElementAt(i).MatchInfos != null && !pstLst.ElementAt(i).MatchInfos.CanChangePrognosis && !pstLst.ElementAt(i).MatchInfos.MatchEnded && !pstLst.ElementAt(i).MatchInfos.IsMatchInProgress)
                            {
                                postToDelete.Add(pstLst.ElementAt(i));
                            }
                        }
                        foreach (var pstDel in postToDelete)
                        {
                            _moblocks.Remove(pstDel);
                        }
                    }
                }
                
                // Every new list gets the current podcast play state applied before the view is
                // notified.
                _moblocks?.UpdatePodcastsInPosts();

                // Raises Moblocks, MoblocksCount and NoBookmarks so the list, counters and empty
                // bookmark state all refresh.
                RaisePropertyChanged(() => Moblocks);
                RaisePropertyChanged(() => MoblocksCount);
                RaisePropertyChanged(() => NoBookmarks);
            }
        }

        /// <summary>
        /// Gets or sets the live header.
        /// </summary>
        /// <value>The live header.</value>
        public LiveHeaderViewModel LiveHeader
        {
            get { return _liveHeader; }
            set { SetProperty(ref _liveHeader, value); }
        }

        /// <summary>
        /// Gets or sets the post to update.
        /// </summary>
        /// <value>The post to update.</value>
        public PostMoblockViewModel PostToUpdate
        {
            get { return _postToUpdate; }
            set { SetProperty(ref _postToUpdate, value); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this HomeView model is able to load more posts on server side from ihm...
        /// </summary>
        /// <value><c>true</c> if no more post; otherwise, <c>false</c>.</value>
        public bool NoMorePost
        {
            get { return _noMorePost; }
            set { SetProperty(ref _noMorePost, value); }
        }
        
        /// <summary>
        /// Gets the share worker items.
        /// </summary>
        /// <value>The share worker item.</value>
        public SocObservableCollection<ShareWorkerItemViewModel> ShareWorkerItems
        {
            get
            {
                return _shareWorkerItems;
            }
            set
            {
                SetProperty(ref _shareWorkerItems, value);
            }
        }
        
        public RootViewModel RootViewModel
        {
            get
            {
                // Resolved once through MvvmCross IoC; if nothing is registered the field stays
                // null and resolution is tried again on the next access, and exceptions are logged
                // and give null.
                try
                {
                    if (_rootViewModel == null)
                    {
                        Mvx.IoCProvider.TryResolve(out _rootViewModel);
                    }

                    return _rootViewModel;
                }
                catch(Exception e)
                {
                    AppLogger.Instance.TrackException(e);
                    return null;
                }
            }
        }

        #endregion
        
        #region NewShareWorker
        

        private async void ImageGalleryClientOnImagesChosenFromGallery(object sender, MediasChosenFromGalleryEventArgs imageChosenFromGalleryEventArgs)
        {
            // Ignored while a content creation is already in progress, and for media picked for
            // the user profile or chat room screens.
            if (IsCreatingUgc || imageChosenFromGalleryEventArgs.ViewModelSourceType == typeof(NewUserProfileViewModel) || imageChosenFromGalleryEventArgs.ViewModelSourceType == typeof(ChatRoomDetailViewModel))
                return;

            // IsCreatingUgc is set before navigating so that a second pick event does not start
            // another creation flow.
            IsCreatingUgc = true;

            if (!imageChosenFromGalleryEventArgs.MediasInfos.Safe().Any())
                return;

            // Starts article creation with the picked media, this view model as source type, the
            // cached content-creation info and the crop flag.
            await Eltaria.Mobile.Core.Services.Navigation.NavigationService.Instance.Navigate<Ugc.Article.WriteContentStep1ViewModel, Ugc.Article.WriteContentStep1ViewModel.Navigation>(new WriteContentStep1ViewModel.Navigation(imageChosenFromGalleryEventArgs.MediasInfos.Safe(), typeof(HomeViewModel), ContentCreationContext, imageChosenFromGalleryEventArgs.ImagesWereCut));
        }
        #endregion

        #region Podcasts

        private void UpdatePodcastsInPosts(GlobalPlayerStateUpdatedMessage message)
        {
            // Applies the player state only when a message is present and the wall has entries.
            if (message == null) return;

            if (Moblocks.Safe().Any())
            {
                Moblocks.UpdatePodcastsInPosts();
            }
        }
        
        #endregion

        #region Subscribe Message

        private void SubscribeMessages()
        {
            // Each subscription stores its token by reference in the matching field;
            // UnsubscribeMessages lists the same message types in the same order.
            EltariaMvxMessenger.Instance.Subscribe<CompanyChangedMessage>(ref _companyChangedSubscriptionToken, CompanyChanged);
            EltariaMvxMessenger.Instance.Subscribe<ReactionDoneMessage>(ref _likeDoneSubscriptionToken, LikeDone);
            EltariaMvxMessenger.Instance.Subscribe<ShareDoneMessage>(ref _shareDoneSubscriptionToken, ShareDone);
            EltariaMvxMessenger.Instance.Subscribe<CommentDoneMessage>(ref _commentDoneSubscriptionToken, CommentDone);
            EltariaMvxMessenger.Instance.Subscribe<MvxChangeChannelActivationEvent>(ref _changeChannelSubscriptionToken, ChangeChannel);
            EltariaMvxMessenger.Instance.Subscribe<TranslatedPostMessage>(ref _translatedPostSubscriptionToken, TranslatedPost);
            EltariaMvxMessenger.Instance.Subscribe<ShareLoadingMessage>(ref _shareLoadingSubscriptionToken, ShareLoading);
            EltariaMvxMessenger.Instance.Subscribe<BookmarkPostUpdateMessage>(ref _bookmarkSubscriptionToken, BookmarkChanged);
            EltariaMvxMessenger.Instance.Subscribe<RefreshPostMessage>(ref _refreshPostToken, RefreshPost);
            EltariaMvxMessenger.Instance.Subscribe<ShareWorkerMessage>(ref _shareWorkerToken, ShareWorkerMessageReceived);
            EltariaMvxMessenger.Instance.Subscribe<ShareWorkerCanceledMessage>(ref _shareWorkerCanceledToken, ShareWorkerCanceledMessageReceived);
            EltariaMvxMessenger.Instance.Subscribe<ShareWorkerClearMessage>(ref _shareWorkerClearToken, ShareWorkerClearMessageReceived);
            EltariaMvxMessenger.Instance.Subscribe<UpdateMandatoryPostListMessage>(ref _updateMandatoryListToken, UpdateMandatoryListTokenMessageReceived);
            EltariaMvxMessenger.Instance.Subscribe<UpdateTranslatedPostMessage>(ref _updateTranslatedPostToken, UpdateTranslatedPostMessageReceived);
            EltariaMvxMessenger.Instance.Subscribe<MatchUpdatedMessage>(ref _updateMatchDatasToken, UpdateMatchDatasMessageReceived);
            EltariaMvxMessenger.Instance.Subscribe<UpdatePostInListMessage>(ref _updatePostInListToken, UpdatePostInListMessageReceived);
            EltariaMvxMessenger.Instance.Subscribe<GlobalPlayerStateUpdatedMessage>(ref _globalPlayerStateUpdatedMessage, OnGlobalPlayerUpdatedReceived);
        }

        private void UnsubscribeMessages()
        {
            EltariaMvxMessenger.Instance.Unsubscribe<CompanyChangedMessage>(ref _companyChangedSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ReactionDoneMessage>(ref _likeDoneSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ShareDoneMessage>(ref _shareDoneSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<CommentDoneMessage>(ref _commentDoneSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<MvxChangeChannelActivationEvent>(ref _changeChannelSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<TranslatedPostMessage>(ref _translatedPostSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ShareLoadingMessage>(ref _shareLoadingSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<BookmarkPostUpdateMessage>(ref _bookmarkSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<RefreshPostMessage>(ref _refreshPostToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ShareWorkerMessage>(ref _shareWorkerToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ShareWorkerCanceledMessage>(ref _shareWorkerCanceledToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ShareWorkerClearMessage>(ref _shareWorkerClearToken);
            EltariaMvxMessenger.Instance.Unsubscribe<UpdateMandatoryPostListMessage>(ref _updateMandatoryListToken);
            EltariaMvxMessenger.Instance.Unsubscribe<UpdateTranslatedPostMessage>(ref _updateTranslatedPostToken);
            EltariaMvxMessenger.Instance.Unsubscribe<MatchUpdatedMessage>(ref _updateMatchDatasToken);
            EltariaMvxMessenger.Instance.Unsubscribe<UpdatePostInListMessage>(ref _updatePostInListToken);
            EltariaMvxMessenger.Instance.Unsubscribe<GlobalPlayerStateUpdatedMessage>(ref _globalPlayerStateUpdatedMessage);
        }

        /// <summary>
        /// Companies the changed.
        /// </summary>
        /// <param name="companyChangedMessage">Company changed message.</param>
        private async void CompanyChanged(CompanyChangedMessage companyChangedMessage)
        {
            // The security state is reset so that the integrity check runs again for the new
            // company.
            SecurityService.Instance.ResetSecurityCheck();

            var integrityCheckResult = await SecurityService.Instance.RequestIntegrityCheck();
            // A dialog is shown only when the device is not safe and the policy mode is not
            // Silent.
            if (!integrityCheckResult.IsDeviceSafe && integrityCheckResult.IntegrityPolicyMode != AppIntegrityPolicyMode.Silent)
            {
                await SecurityService.Instance.ManageSecurityDialog(integrityCheckResult.IntegrityPolicyMode, integrityCheckResult.SecurityCheckResult);
            }

            // Content-creation info is fetched from the API only; a null answer keeps the previous
            // context.
            CreateContentInfosSdo createContent = await UserService.Instance.GetCreateContentInfos(CancellationToken, GetRequestReturnMode.ApiOnly);
            if (createContent != null)
            {
                ContentCreationContext = createContent;
            }

            // IsCompanyChanging makes ShouldHandleMoblockResult accept results from a channel id
            // other than the current one. It is cleared in HandleMoblockResultFromApi once API
            // data is applied.
            IsCompanyChanging = true;
            // A fresh home request is set before the refresh because DoRefresh returns at once
            // when CurrentRequest is null.
            CurrentRequest = new LoadPostRequest(1, true);
            await DoRefresh();
        }
        
        private void OnGlobalPlayerUpdatedReceived(GlobalPlayerStateUpdatedMessage message)
        {
            UpdatePodcastsInPosts(message);
        }

        private async void UpdateMatchDatasMessageReceived(MatchUpdatedMessage message)
        {
            if (Moblocks == null || !Moblocks.Any() || message == null)
                return;

            // Finds the first post whose match id equals the updated match's id.
            var pstVM = Moblocks.FirstOrDefault(m => m is PostMoblockViewModel postMoblockViewModel && postMoblockViewModel.MatchInfos?.MatchId == message.UpdatedMatch?.MatchId) as PostMoblockViewModel;

            if (pstVM != null && pstVM.Post != null && message.UpdatedMatch != null)
            {
                // Update Post in list
                pstVM.Post.MatchInfos = message.UpdatedMatch.Post;

                // Update MatchInfos stored in view model for BadAssPostTemplateViewModelV2
                pstVM.MatchInfos = new MatchPostViewModel(pstVM.Post);

                // Setting PostToUpdate notifies only on change, so the explicit raise below makes
                // sure the view redraws even when the same view model was already PostToUpdate.
                PostToUpdate = pstVM;

                await RaisePropertyChanged(() => PostToUpdate);
            }
        }
        
        private async void UpdatePostInListMessageReceived(UpdatePostInListMessage message)
        {
            try
            {
                // Nothing happens when the list or the message post is missing; exceptions below
                // are only logged.
                if (Moblocks == null || !Moblocks.Any() || message == null || message.Post == null)
                    return;

                var pstVM = Moblocks.FirstOrDefault(m => m is PostMoblockViewModel postMoblockViewModel && postMoblockViewModel.Post?.Id == message.Post.Id) as PostMoblockViewModel;

                if (pstVM != null && pstVM.Post != null)
                {
                    
                    // Update Post in list
                    pstVM.Post = message.Post;

                    // The social buttons view model is rebuilt from the new post so counts and
                    // states match it.
                    pstVM.SocialActionButtonsViewModel = new SocialActionButtonsViewModel(pstVM, typeof(HomeViewModel), pstVM.ChannelId, pstVM);
                    // A post counts as read only if one of its wall actions reports read and the
                    // wall read state preference is enabled.
                    pstVM.HasBeenRead = message.Post.WallAvailableActions.Safe().Any(it => it.IsRead()) && PreferencesService.Instance.WallReadStateEnabled;
                    PostToUpdate = pstVM;

                    await RaisePropertyChanged(() => PostToUpdate);
                }
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
            }
        }

        #region Likes

        /// <summary>
        /// Likes the done.
        /// </summary>
        /// <param name="message">Message.</param>
        private async void LikeDone(ReactionDoneMessage message)
        {
            try
            {
                // async void handler: exceptions are caught here so they reach the shared handler
                // instead of escaping.
                await HandleLikeDoneOnWall(message);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private async Task HandleLikeDoneOnWall(ReactionDoneMessage message)
        {
            // A post that is not a top-level wall entry may sit inside a carousel moblock, which
            // HandleLikeDoneOnCarousel searches.
            var post = GetPostMoblock(message.PostId);

            if (post == null)
            {
                await HandleLikeDoneOnCarousel(message);
                return;
            }
            
            // Facebook: when a reaction string is given, all buttons are switched off. If one was
            // on before, PostHasSocialActions takes the message's liked flag and the button
            // matching the reaction string is switched on; if none was on, the flag becomes false.
            if (message.TargetNetworkType == SocialNetworkNameSdo.facebook)
            {
                if (!string.IsNullOrEmpty(message.ReactionString))
                {
                    var haveAction =
                        post.Post.WallAvailableActions.FirstOrDefault(a =>
                            a.State == SocialButtonStateSdo.ON);

                    foreach (var socialPostButton in post.Post.WallAvailableActions)
                    {
                        socialPostButton.State = SocialButtonStateSdo.OFF;
                    }

                    if (haveAction != null)
                    {
                        post.SocialActionButtonsViewModel.PostHasSocialActions = message.IsLiked;

                        post.Post.WallAvailableActions.FirstOrDefault(a => a.ReactionType == message.ReactionString).State =
                            SocialButtonStateSdo.ON;
                    }
                    else
                    {
                        post.SocialActionButtonsViewModel.PostHasSocialActions = false;
                    }
                }
            }
            else
            {
                // Other networks: the post's own reaction is updated only when it differs from the
                // one the buttons view model shows.
                if (post.SocialActionButtonsViewModel.Reactions != null && post.SocialActionButtonsViewModel.Reactions.MyReactionType != message.Reaction)
                {
                    post.Post.MyReaction = message.Reaction;
                }

                if (!string.IsNullOrEmpty(message.ReactionString))
                {
                    var haveAction =
                        post.Post.WallAvailableActions.FirstOrDefault(a =>
                            a.State == SocialButtonStateSdo.ON);

                    // We have an action and it's not the same button as the one clicked
                    if (haveAction != null && haveAction.ReactionType != message.ReactionString)
                    {
                        foreach (var socialPostButton in post.Post.WallAvailableActions)
                        {
                            socialPostButton.State = SocialButtonStateSdo.OFF;
                        }

                        post.Post.WallAvailableActions.FirstOrDefault(a => a.ReactionType == message.ReactionString).State =
                            SocialButtonStateSdo.ON;
                    }
                }
            }

            // The view is told which single post to redraw, and like bindings are refreshed.
            PostToUpdate = post;

            await RaisePropertyChanged(() => PostToUpdate);
            await RaisePropertyChanged(nameof(LikeActionNeedsUpdates));
        }

        private async Task HandleLikeDoneOnCarousel(ReactionDoneMessage message)
        {
            // The post is fetched again so the carousel copy gets the server's reaction counts and
            // the user's reaction.
            var updatedPost = await PostService.Instance.GetByIdAsync(message.PostId, CancellationToken.None, true);

            // Looks for a moblock whose nested Posts list contains the post.
            var postMoblockViewModel = (PostMoblockViewModel)Moblocks.Safe().FirstOrDefault(m => m is PostMoblockViewModel { Posts: {} } pm && pm.Posts.Any(p => p.Post?.Id == message.PostId));

            if (postMoblockViewModel != null)
            {
                var tmpPost = postMoblockViewModel.Posts.Safe().FirstOrDefault(p => p.Post.Id == message.PostId);
                // Counts and reaction are copied only when the reaction shown differs from the
                // fetched one; null counts from the server keep the existing counts.
                if (tmpPost.SocialActionButtonsViewModel.Reactions != null && tmpPost.SocialActionButtonsViewModel.Reactions.MyReactionType != updatedPost.MyReaction)
                {
                    if (updatedPost.ReactionsCountPerType != null)
                    {
                        tmpPost.Post.ReactionsCountPerType = updatedPost.ReactionsCountPerType;
                    }
                    tmpPost.Post.MyReaction = updatedPost.MyReaction;
                }
                await RaisePropertyChanged("Posts");
                
                //On iOS, the carousel uses an UIScrollView and the modification of a post in the carousel will not force a refresh of the View so we call DoRefresh()

                if (EltariaApp.Instance.CurrentDevice.IsIos && !EltariaApp.Instance.IsWallV2Enabled)
                {
                    await DoRefresh();
                }
            }
        }
        #endregion

        #region Share

        /// <summary>
        /// Shares the done.
        /// </summary>
        /// <param name="message">Message.</param>
        private void ShareDone(ShareDoneMessage message)
        {
            HandleShareDoneOnWall(message);
        }

        private void HandleShareDoneOnWall(ShareDoneMessage message)
        {
            var post = GetPostMoblock(message.PostId);
            if (post == null)
            {
                return;
            }
            
            // Share mode is applied to the post and the buttons view model is rebuilt; unlike the
            // comment path, PostToUpdate is not set.
            post.Post?.SetPostShareMode(message.TargetNetworkType, message.ScheduleInfos, message.ShareMode);
            post.SocialActionButtonsViewModel = new SocialActionButtonsViewModel(post, typeof(HomeViewModel), post.ChannelId, post);
        }
        #endregion

        #region Comment

        /// <summary>
        /// Comments the done.
        /// </summary>
        /// <param name="message">Message.</param>
        private void CommentDone(CommentDoneMessage message)
        {
            HandleCommentDoneOnWall(message.PostId, message.CommentNumber);
        }

        private void HandleCommentDoneOnWall(Guid postId, int commentNumber)
        {
            var post = GetPostMoblock(postId);
            if (post == null)
            {
                return;
            }
            // The new comment count is written, the buttons are rebuilt so they show it, and the
            // post is flagged for redraw.
            post.Post.CommentNumber = commentNumber;
            post.SocialActionButtonsViewModel = new SocialActionButtonsViewModel(post, typeof(HomeViewModel), post.ChannelId, post);
            PostToUpdate = post;
            RaisePropertyChanged(() => PostToUpdate);
        }
        #endregion

        #region ChangeChannel

        /// <summary>
        /// Changes the channel.
        /// </summary>
        /// <param name="message">Message.</param>
        private async void ChangeChannel(MvxChangeChannelActivationEvent message)
        {
            try
            {
                // Ignores an empty message or a request for the channel already shown.
                if (message == null || (CurrentRequest != null && message.ChannelId == CurrentRequest.ChannelId))
                {
                    return;
                }

                // A channel id that the channel service does not know leaves the wall unchanged.
                var channel = await ChannelsService.Instance.GetById(message.ChannelId);

                if (channel != null)
                {
                    // The same sequence as DoShowSelectChannel: mark changing, clear the list,
                    // record the channel, load from cache and API.
                    IsChangingChannel = true;
                    MoBlocksLoaded = false;
                    Moblocks.Safe().Clear();
                    SetCurrentChannel(channel);
                    await GetChannel(channel.Id, channel.GetPostListType(), GetRequestReturnMode.Both);
                    IsChangingChannel = false;
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
                //manage error
                MoBlocksLoaded = true;
                IsChangingChannel = false;
            }
        }

        #endregion

        #region Translate

        /// <summary>
        /// Translateds the post.
        /// </summary>
        /// <param name="message">Message.</param>
        private void TranslatedPost(TranslatedPostMessage message)
        {
            HandleTranslatedPostOnWall(message.TranslatedPost);
        }

        private void HandleTranslatedPostOnWall(EltariaPostSdo translatedPost)
        {
            if (translatedPost == null)
            {
                return;
            }
            var post = GetPostMoblock(translatedPost.Id);
            if (post == null)
            {
                return;
            }
            // Only non-empty translated title and text replace what is shown; the post object is
            // swapped in all cases.
            if(!string.IsNullOrEmpty(translatedPost.WallTitle()))
            {
                post.Title = translatedPost.WallTitle();
            }
            if(!string.IsNullOrEmpty(translatedPost.WallText()))
            {
                post.Text = translatedPost.WallText();
            }
            post.Post = translatedPost;
        }

        #endregion

        #region ShareWorker

        private void ShareWorkerMessageReceived(ShareWorkerMessage message)
        {
            // Created on the first worker message so the collection exists before any item is
            // added.
            if (ShareWorkerItems == null)
            {
                ShareWorkerItems = new SocObservableCollection<ShareWorkerItemViewModel>();
            }

            // Jobs are matched by JobId.
            var item = ShareWorkerItems.FirstOrDefault(w => w.JobId == message.JobId);
            if (item != null)
            {
                // NOTE : ne géré qu'un seul state par job
                if (message.State == WorkerVideoShareStateSdo.Canceled ||
                    message.State == WorkerVideoShareStateSdo.Shared ||
                    message.State == WorkerVideoShareStateSdo.Error)
                {
                    // A Canceled, Shared or Error message for a known job removes its row.
                    ShareWorkerItems.Remove(item);
                    RaisePropertyChanged(() => ShareWorkerItems);
                }
                else
                if (message.EditDate > item.LastEditionDate)
                {
                    item.Progress = message.Progress;
                    item.State = message.State;
                }
            }
            else if (message.State != WorkerVideoShareStateSdo.Error && message.State != WorkerVideoShareStateSdo.Shared && message.State != WorkerVideoShareStateSdo.Canceled)
            {
                // Permet de ne pas afficher deux fois les jobs pour le coup du refresh et au restart du worker
                var newItem = new ShareWorkerItemViewModel
                {
                    JobId = message.JobId,
                    JobPostTitle = message.JobTitle,
                    Progress = message.Progress,
                    TargetNetwork = message.TargetNetwork,
                    State = message.State,
                    LastEditionDate = message.EditDate
                };

                ShareWorkerItems.Add(newItem);
                RaisePropertyChanged(() => ShareWorkerItems);
            }
        }

        private void ShareWorkerCanceledMessageReceived(ShareWorkerCanceledMessage message)
        {
            // Removes the job's row if it is listed; otherwise nothing happens.
            var item = ShareWorkerItems?.FirstOrDefault(w => w.JobId == message.JobId);
            if (item != null)
            {
                ShareWorkerItems.Remove(item);
                RaisePropertyChanged(() => ShareWorkerItems);
            }
        }
        private void ShareWorkerClearMessageReceived(ShareWorkerClearMessage message)
        {
            // Replaces the collection through the property setter so the view gets a change
            // notification.
            ShareWorkerItems = new SocObservableCollection<ShareWorkerItemViewModel>();
        }

        #endregion

        #region ShareLoading

        /// <summary>
        /// Sets the share loading.
        /// </summary>
        /// <param name="message">Message.</param>
        private void ShareLoading(ShareLoadingMessage message)
        {
            HandleShareLoadingOnWall(message.PostId, message.IsLoading);
        }

        private void HandleShareLoadingOnWall(Guid postId, bool isLoading)
        {
            var post = GetPostMoblock(postId);
            if (post == null)
            {
                return;
            }
            // Toggles the share spinner on the post's buttons; posts not on the wall are ignored.
            post.SocialActionButtonsViewModel.IsShareLoading = isLoading;
        }
        #endregion

        #region Bookmark

        private void BookmarkChanged(BookmarkPostUpdateMessage message)
        {
            HandleBookmarkChangedOnWall(message);
        }

        private void HandleBookmarkChangedOnWall(BookmarkPostUpdateMessage message)
        {
            // Needs a current request and a post in the message.
            if (CurrentRequest == null || message.Post == null)
            {
                return;
            }

            var postVm = GetPostMoblock(message.Post.Id);
            if (postVm?.BookmarkInfos != null)
            {
                // The displayed post keeps the new bookmark id so later bookmark actions refer to
                // the right entry.
                postVm.BookmarkInfos.BookmarkId = message.BokId;
            }
            
            // Outside the bookmarks channel only the id is updated.
            if (CurrentRequest.ChannelType != ChannelType.MyBookmarks)
            {
                return;
            }

            if (postVm != null)
            {
                // On the bookmarks channel the whole list is reloaded, so bookmark additions or
                // removals appear in the list.
                RefreshCommand.Execute();
            }
        }

        private async void RefreshPost(RefreshPostMessage message)
        {
            // The post is fetched again and its view model is re-initialised in place, keeping its
            // channel id and source type; posts not on the wall are ignored.
            var updatedPost = await PostService.Instance.GetByIdAsync(message.PostId, CancellationToken, false);

            if (updatedPost != null)
            {
                if (Moblocks != null)
                {
                    var postToRefresh = (PostMoblockViewModel) Moblocks.FirstOrDefault(m => m is PostMoblockViewModel postMoblockViewModel && postMoblockViewModel.Post?.Id == message.PostId);

                    postToRefresh?.Init(updatedPost, postToRefresh.ChannelId, postToRefresh.ViewModelFromType);
                }
            }
        }
        #endregion

        #region Mandatory

        private void UpdateMandatoryListTokenMessageReceived(UpdateMandatoryPostListMessage message)
        {
            // Removes the mandatory post with the message's id. With two posts left, one removal
            // keeps the banner shown; removing the last one hides it.
            var postToDelete = _mandatoryPosts.Safe().FirstOrDefault(p => p.Id == message?.PostId);
            if (postToDelete != null)
            {
                _mandatoryPosts?.Remove(postToDelete);
                ShouldDisplayMandatoryBanner = _mandatoryPosts?.Any() == true;
            }
        }

        #endregion

        #region TranslatedPost

        private void UpdateTranslatedPostMessageReceived(UpdateTranslatedPostMessage message)
        {
            var updatedPost = message.Post;

            if(updatedPost != null)
            {
                if (Moblocks != null)
                {
                    // Same in-place re-init as RefreshPost, but with the post carried in the
                    // message instead of a fresh fetch.
                    var postToRefresh = (PostMoblockViewModel)Moblocks.FirstOrDefault(m => m is PostMoblockViewModel postMoblockViewModel && postMoblockViewModel.Post?.Id == updatedPost.Id);

                    postToRefresh?.Init(updatedPost, postToRefresh.ChannelId, postToRefresh.ViewModelFromType);
                }
            }
        }

        #endregion
        #endregion

        #region Private methods
        /// <summary>
        /// Inits the logic.
        /// </summary>
        /// <returns>The logic.</returns>
        private async Task InitializeLogic()
        {
            try
            {
                IsBusy = true;
                MoBlocksLoaded = false;
                // CurrentRequest is still null on the first load, so GetHomePage proceeds, in Both
                // mode.
                await GetHomePage(GetRequestReturnMode.Both);
                var integrityCheckResult = await SecurityService.Instance.RequestIntegrityCheck();

                // An unsafe device under a non-silent policy gets the security dialog. Only
                // otherwise is the resilience service initialised and flushed.
                if (!integrityCheckResult.IsDeviceSafe && integrityCheckResult.IntegrityPolicyMode != AppIntegrityPolicyMode.Silent)
                {
                    await SecurityService.Instance.ManageSecurityDialog(integrityCheckResult.IntegrityPolicyMode, integrityCheckResult.SecurityCheckResult);
                }
                else
                {
                    ResilienceService.Instance.InitializeAndFlushResilienceService();
                }
                
                IsBusy = false;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Does the view appearing.
        /// </summary>
        private void DoViewAppearing()
        {
            // Removing before adding keeps exactly one subscription, however often the view
            // appears.
            CrossPlugins.XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnImagesChosenFromGallery;
            CrossPlugins.XService.Instance.ImageGalleryClient.MediasChosenFromGallery += ImageGalleryClientOnImagesChosenFromGallery;
            
            // Banner and content info load together on the thread pool; the combined task is not
            // awaited, so appearing returns at once.
            Task.WhenAll(Task.Run(() => ManageMandatoryBanner()), Task.Run(() => ManageCreateContent()));
        }

        private async Task ManageMandatoryBanner()
        {
            try
            {
                // The banner flag and the post list come from two separate service calls; a null
                // list becomes an empty one.
                ShouldDisplayMandatoryBanner = await MandatoryService.Instance.HaveMandatoryPosts(CancellationToken);
                _mandatoryPosts = (await MandatoryService.Instance.GetPostsList(CancellationToken)).Safe().ToList();
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        private async Task ManageCreateContent()
        {
            try
            {
                // Read from cache only, so appearing does not wait on the network.
                ContentCreationContext = await UserService.Instance.GetCreateContentInfos(CancellationToken, GetRequestReturnMode.CacheOnly);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Does the view disappearing.
        /// </summary>
        private void DoViewDisappearing()
        {
            // Only iOS detaches the gallery handler on disappearing. On other platforms it stays
            // attached, and the source-type checks in the handler are what keep profile and chat
            // picks from starting content creation.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                CrossPlugins.XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnImagesChosenFromGallery;
                
            }
        }
        
        /// <summary>
        /// Does the view appeared.
        /// </summary>
        private void DoViewAppeared()
        {
            // Clears any busy state left from navigation before showing the bottom bar.
            IsBusy = false;
            this.IsBottomNavigationVisible();
        }

        /// <summary>
        /// Gets the home page.
        /// </summary>
        /// <returns>The home page.</returns>
        /// <param name="returnMode">Return mode.</param>
        private async Task GetHomePage(GetRequestReturnMode returnMode = GetRequestReturnMode.Both)
        {
            var newRequest = new LoadPostRequest(1, true);
            // Once a request exists, only ApiOnly reloads the home page; Both or CacheOnly calls
            // return without fetching. The first load runs, a later Both call after a channel was
            // chosen does nothing.
            if (CurrentRequest != null && returnMode != GetRequestReturnMode.ApiOnly)
            {
                return;
            }

            await MainThread.GetMainThreadSynchronizationContextAsync();
            // Cache and API callbacks share newRequest, which becomes CurrentRequest when a result
            // is applied. ShouldRaiseApiCallback is passed as the filter for API results. The
            // success callback is empty, and errors clear every loading flag.
            _getHomePageDisposable = MoblockService.Instance.GetHome(CancellationToken.None, async cacheResult =>
            {
                await HandleMoblockResultFromCache(cacheResult, newRequest);
            }, async apiResult =>
            {
                await HandleMoblockResultFromApi(apiResult, newRequest, returnMode);
            }, apiResult => ShouldRaiseApiCallback(apiResult, returnMode), returnMode).Subscribe(
                    response =>
                    {
                        
                    },
                    ex =>
                    {
                        IsLoadingNextPosts = false;
                        IsLoading = false;
                        IsRefreshing = false;
                        MoBlocksLoaded = true;
                        IsRefreshing = false;
                        ManageViewModelException(ex);
                    });
        }

        private bool ShouldRaiseApiCallback(GetMoblocksResult resultFromApi, GetRequestReturnMode returnMode)
        {
            try
            {
                // Null API results never raise the callback; any mode other than Both always does.
                if (resultFromApi == null)
                    return false;
                
                if (returnMode != GetRequestReturnMode.Both)
                {
                    return true;
                }

                // In Both mode an empty wall always takes the API result.
                if (!Moblocks.Safe().Any())
                {
                    return true;
                }

                // Otherwise the API result is used only when its first post differs from the first
                // post shown. Wall starting with X and API starting with X gives false; API
                // starting with Y gives true. Exceptions give false.
                var post = Moblocks.Safe().OfType<PostMoblockViewModel>().FirstOrDefault();
                if (post != null)
                {
                    var apiPost = resultFromApi.Posts.Safe().FirstOrDefault();
                    if (apiPost != null)
                    {
                        if (post.Post?.Id != apiPost.Id)
                        {
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return false;
            }
        }

        /// <summary>
        /// Handles the wall result from cache.
        /// </summary>
        /// <param name="response">Response.</param>
        /// <param name="sourceRequest"></param>
        private async Task HandleMoblockResultFromCache(GetMoblocksResult response, LoadPostRequest sourceRequest)
        {
            try
            {
                // Also used to apply API results: it sets the loading flags, adopts the source
                // request, and copies the pin filter and a clone of the descriptor so paging edits
                // do not touch the result's own descriptor.
                IsLoading = IsBusy = true;
                if (!ShouldHandleMoblockResult(response)) return;
                CurrentRequest = sourceRequest;
                CurrentRequest.PostPinFilter = response.PostPinFilter;
                CurrentRequest.PostListDescriptor = (PostsListDescriptor)response.PostListDescriptor?.Clone();
                
                // View models are built and assigned on the thread pool; the Moblocks setter then
                // filters and raises notifications.
                await Task.Run(() =>
                {
                    var moblocks = CreateMoblockViewModels(response);
                    Moblocks = new SocObservableCollection<MoblockViewModel>(moblocks);
                });
                
                IsRefreshing = false;
                // Looks up the result's channel to refresh the request's name and type and to
                // record channel tracking.
                await SetCurrentChannel(response.ChannelId);
                MoBlocksLoaded = true;
                IsLoading = IsBusy = false;
            }
            catch(Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Handles the wall result from API.
        /// </summary>
        /// <param name="resultFromApi">Response.</param>
        private async Task HandleMoblockResultFromApi(GetMoblocksResult resultFromApi, LoadPostRequest sourceRequest, GetRequestReturnMode returnMode)
        {
            try
            {
                if (!ShouldHandleMoblockResult(resultFromApi)) return;

                //The first time the API response is back, we set manually the data into the view
                if (Moblocks.Safe().Any() == false)
                {
                    await HandleMoblockResultFromCache(resultFromApi, sourceRequest);
                    
                    MoBlocksLoaded = true;
                    IsCompanyChanging = false;

                    // A first page with fewer than 20 entries and a continuation token loads the
                    // next page at once. With 12 entries and a token, DoLoadNextPosts runs.
                    if (Moblocks.Safe().Count < 20 && CurrentRequest != null && CurrentRequest.PostListDescriptor != null && CurrentRequest.PostListDescriptor.ContinuationToken.IsNotNullOrWhiteSpace())
                    {
                        await DoLoadNextPosts();
                    }
                    return;
                }

                // Results for a channel the service does not know are dropped.
                var channel = await ChannelsService.Instance.GetById(resultFromApi.ChannelId);
                if (channel == null)
                {
                    return;
                }

                // A refresh (ApiOnly) or the bookmarks channel replaces the list directly.
                if (returnMode == GetRequestReturnMode.ApiOnly || channel.IsMyBookmarksChannel)
                {
                    await HandleMoblockResultFromCache(resultFromApi, sourceRequest);
                    
                    MoBlocksLoaded = true;
                    IsCompanyChanging = false;
                }
                else
                {
                    var tmpChannel = string.Empty;
                    if (channel != null)
                    {
                        tmpChannel = channel.Name;
                    }

                    // Otherwise new data is announced with the channel name; AddResultToTop,
                    // AddResult and RemoveOldPosts take that message to apply it.
                    EltariaMvxMessenger.Instance.Publish(new NewPostAvailableMessage(this, resultFromApi, sourceRequest, tmpChannel));
                    
                    MoBlocksLoaded = true;
                    IsCompanyChanging = false;
                }
                
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }
        /// <summary>
        /// Demand to the VM to add the result in the existing torrent
        /// </summary>
        /// <param name="message">Message</param>
        public async void AddResultToTop(NewPostAvailableMessage message)
        {
            try
            {
                // Adopts the message's request, pin filter and a clone of its descriptor, as
                // HandleMoblockResultFromCache does.
                if (!ShouldHandleMoblockResult(message.ResultFromApi)) return;
                CurrentRequest = message.SourceRequest;
                CurrentRequest.PostPinFilter = message.ResultFromApi.PostPinFilter;
                CurrentRequest.PostListDescriptor = (PostsListDescriptor)message.ResultFromApi.PostListDescriptor?.Clone();

                var moblocks = await Task.Run(() =>
                {
                    return CreateMoblockViewModels(message.ResultFromApi);
                });

                // New entries go at indices 0 to n-1 ahead of the old ones: 3 new plus 10 shown
                // gives 13, with the new ones on top.
                for (var i = 0; i < moblocks.Safe().Count; i++)
                {
                    Moblocks.Insert(i, moblocks[i]);
                }
                
                // Announces that the insertion is finished.
                EltariaMvxMessenger.Instance.Publish(new NewPostsAddedMessage(this));
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        public async void AddResult(NewPostAvailableMessage message)
        {
            try
            {
                if (!ShouldHandleMoblockResult(message.ResultFromApi)) return;
                CurrentRequest = message.SourceRequest;
                CurrentRequest.PostPinFilter = message.ResultFromApi.PostPinFilter;
                CurrentRequest.PostListDescriptor = (PostsListDescriptor)message.ResultFromApi.PostListDescriptor?.Clone();

                var moblocks = await Task.Run(() =>
                {
                    return CreateMoblockViewModels(message.ResultFromApi);
                });
                
                // Replaces the whole list through the setter instead of inserting.
                Moblocks = new SocObservableCollection<MoblockViewModel>(moblocks);

                MoBlocksLoaded = true;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        public void RemoveOldPosts(NewPostAvailableMessage message)
        {
            try
            {
                // With 2 moblocks and 3 posts in the result and 15 entries shown, added is 4 and
                // removed is 10. RemoveRange(4, 10) drops indices 4 to 13, leaving 5 entries.
                // Nothing is removed when the count is zero or negative.
                var numberOfMoblocksAdded = message.ResultFromApi.Moblocks.Safe().Count() + message.ResultFromApi.Posts.Safe().Count() - 1;
                var numberOfMoblocksRemoved = Moblocks.Safe().Count() - message.ResultFromApi.Moblocks.Safe().Count() - message.ResultFromApi.Posts.Safe().Count();
                if (numberOfMoblocksRemoved > 0)
                {
                    Moblocks.RemoveRange(numberOfMoblocksAdded, numberOfMoblocksRemoved);
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Determines whether this instance should handle moblock result the specified result.
        /// </summary>
        /// <returns><c>true</c> if this instance should handle wall result the specified result; otherwise, <c>false</c>.</returns>
        /// <param name="result">Result.</param>
        bool ShouldHandleMoblockResult(GetMoblocksResult result)
        {
            // Rejects null results and results for another channel, unless a company change is in
            // progress; with no request yet, any result is accepted.
            if (result == null || (CurrentRequest != null && result.ChannelId != CurrentRequest.ChannelId && !IsCompanyChanging))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the channel.
        /// </summary>
        /// <returns>The channel.</returns>
        /// <param name="channelId">Channel identifier.</param>
        /// <param name="channelType">Channel type.</param>
        /// <param name="returnMode">The data sources the request is allowed to fetch datas from (Cache / API)</param>
        private async Task GetChannel(Guid channelId, ChannelType channelType, GetRequestReturnMode returnMode = GetRequestReturnMode.Both)
        {
            try
            {
                // Same flow as GetHomePage, but there is no early return and the view model's
                // cancellation token is passed instead of None.
                var newRequest = new LoadPostRequest(1, channelId, channelType);
                await MainThread.GetMainThreadSynchronizationContextAsync();
                _getChannelDisposable = MoblockService.Instance.GetChannel(CancellationToken, channelType, channelId, async cacheResult =>
                {
                    await HandleMoblockResultFromCache(cacheResult, newRequest);
                }, async apiResult =>
                {
                    await HandleMoblockResultFromApi(apiResult, newRequest, returnMode);
                }, apiResult => ShouldRaiseApiCallback(apiResult, returnMode), returnMode).Subscribe(
                response =>
                {

                },
                ex =>
                {
                    IsLoadingNextPosts = false;
                    IsLoading = false;
                    IsRefreshing = false;
                    MoBlocksLoaded = true;
                    IsRefreshing = false;
                    ManageViewModelException(ex);
                });
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        private void SetCurrentChannel(ChannelSdo channel)
        {
            // A non-home request is created when none exists. The request is changed in place, so
            // the change is raised by hand.
            if (CurrentRequest == null)
            {
                CurrentRequest = new LoadPostRequest(1, false);
            }
            CurrentRequest.ChannelId = channel.Id;
            CurrentRequest.ChannelName = channel.Name;
            CurrentRequest.ChannelType = channel.GetPostListType();
            RaisePropertyChanged(() => CurrentRequest);

            // The tracking observable is subscribed without handlers, so the call runs without
            // being awaited.
            TrackingService.Instance.TrackChannel(channel.GetTrackingType(), CurrentRequest.ChannelId).Subscribe();
        }

        private async Task SetCurrentChannel(Guid channelId)
        {
            // An unknown channel id leaves the request unchanged.
            var channel = await ChannelsService.Instance.GetById(channelId);

            if (channel != null)
            {
                SetCurrentChannel(channel);
            }
        }
        
        /// <summary>
        /// Creates the on demand view models.
        /// </summary>
        /// <returns>The on demand view models.</returns>
        /// <param name="result">Result.</param>
        private List<MoblockViewModel> CreateMoblockViewModels(GetMoblocksResult result)
        {
            // Pinned moblocks come first, each followed by its transferred pinned posts, then the
            // plain posts. Moblock M1 with pinned P1 and P2, and posts Q1 and Q2, give M1, P1, P2,
            // Q1, Q2.
            var moblocks = new List<MoblockViewModel>();
            CreatePinnedMoblocks(moblocks, result);
            CreatePostMoblocks(moblocks, result);

            return moblocks;
        }

        private void CreatePinnedMoblocks(List<MoblockViewModel> moblocks, GetMoblocksResult result)
        {
            // WallMoblockSdo entries are excluded; every other moblock becomes a
            // PostMoblockViewModel.
            var regularMoblocks = result.Moblocks.Except(result.Moblocks.OfType<WallMoblockSdo>().Safe());
            foreach (var moblock in regularMoblocks)
            {
                var newMoblocksVM = new PostMoblockViewModel(moblock, result.ChannelId, typeof(HomeViewModel));
                moblocks.Add(newMoblocksVM);
                if (newMoblocksVM.PinnedPostsToTransferToWall != null && newMoblocksVM.PinnedPostsToTransferToWall.Any())
                {
                    foreach (var postVM in newMoblocksVM.PinnedPostsToTransferToWall.Safe())
                    {
                        moblocks.Add(postVM);
                    }
                }
            }
        }

        private void CreatePostMoblocks(List<MoblockViewModel> moblocks, GetMoblocksResult result)
        {
            foreach (var post in result.Posts.Safe())
            {
                // Each post becomes a view model tied to the result's channel, with HomeViewModel
                // as source type.
                moblocks.Add(post.ToPostMoblockViewModel(result.ChannelId, typeof(HomeViewModel)));
            }
        }

        private PostMoblockViewModel GetPostMoblock(Guid postId)
        {
            // Searches only top-level post view models; posts nested in carousel moblocks are not
            // found and give null.
            var postVms = Moblocks.Safe().OfType<PostMoblockViewModel>();
            if (postVms == null)
            {
                return null;
            }

            // Returns the first entry with that post id.
            return postVms.FirstOrDefault(vm =>
            {
                return vm.Post != null && vm.Post.Id == postId;
            });
        }


        #endregion
    }
}
