/*
 * Drives a search screen that shows one of three things: a category's posts, the results of a text
 * query with optional filters, or results from one external search source. PrepareImpl stores the
 * navigation parameters, and InitializeLogic uses them to choose LoadCategory, LoadSearchQuery or
 * LoadPreviousSearches. Later refreshes and paging pick their loader from the same shared state:
 * CurrentSearchTerm, FacetsViewModel, SelectedExternalFacet and Nav.CategoryId. Category paging
 * and external-source paging share one page counter and one end-of-results flag, and every fresh
 * load resets the counter to page 1. Messenger subscriptions made when the view is created keep
 * the loaded post moblocks in step with reactions, comments, shares, translations, provider
 * authorization and the audio player, and they are released when the view is destroyed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.WebApi;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Eltaria.DataObject;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.ExternalSearch;
using Eltaria.DataObject.Feedback;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.WebAPI.ApiResponses.ExternalSearch;
using Eltaria.DataObject.WebAPI.ApiResponses.MS365;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Resilience;
using Eltaria.Mobile.Common.Models.SocialNetworks;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Audio;
using Eltaria.Mobile.Core.Messenging.FeedbackChannel;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Messenging.Translation;
using Eltaria.Mobile.Core.Messenging.UserProfile;
using Eltaria.Mobile.Core.Services.ExternalActivation;
using Eltaria.Mobile.Core.Services.Home;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Search;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.Tracking.Models;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Search;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Wall;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Search.Models.Search;

namespace Eltaria.Mobile.Core.ViewModels.Search
{
    /// <summary>
    /// Exposes the results as a list of moblock view models for the wall view, plus a facet menu
    /// for filtering. Most state changes go through property setters that raise change
    /// notifications, so bound views redraw.
    /// </summary>
    public class SearchViewModel : BaseViewModel<SearchViewModel.Navigation>, IWallViewModel, IFacetMenuViewModel
    {
        #region Fields

        /// <summary>
        /// Set to true just before LoadExternalSearchFacet publishes a provider reauthorization
        /// request for an external source that failed authentication.
        /// </summary>
        public bool ExternalFacetsReauthCallback;

        private Navigation _nav;

        /// <summary>
        /// Set to true when a global player state message arrives, so the view knows to recheck the
        /// audio items it shows.
        /// </summary>
        private bool _shouldCheckPlayerState;

        private bool _isRefreshing;

        /// <summary>
        /// Backing field for CurrentlyFocusedPost. DoShowLikesPopOver reads the post id from it and
        /// does nothing while it is null.
        /// </summary>
        private EltariaPostSdo _currentlyPostSdo;
        private EltariaPostSdo _selectedPost;

        private bool _isLoadingNextPosts;
        private MvxObservableCollection<MoblockViewModel> _postsList = null;

        /// <summary>
        /// Holds the moblock most recently changed by a message handler. The view watches this
        /// property so it can redraw one item instead of the whole list.
        /// </summary>
        private PostMoblockViewModel _postToUpdate = null;

        private bool _noPostInList;

        private string _error;

        /// <summary>
        /// Last page loaded for category or external-source paging. Each fresh load resets it to 1.
        /// A paging call asks for this value plus one and advances the counter only when that page
        /// returns items.
        /// </summary>
        private int _categoryPageNumber = 1;

        private string _currentSearchTerm;

        private bool _facetsMenuVisibility;
        private FacetsViewModel _facetsViewModel;
        private ExternalFacetViewModel _selectedExternalFacet;
        private List<ExternalFacetViewModel> _externalFacets;
        private bool _showFacetsButton;

        private bool _shouldDisplayAuthBanner;

        private MvxObservableCollection<string> _previousSearches;

        /// <summary>
        /// Set when a category or external-source page comes back empty, which ends further
        /// category paging. Any later page that returns items sets it back to false.
        /// </summary>
        private bool _noMorePostsInCategory;
        private long _totalResults;

        /// <summary>
        /// Tokens returned by the messenger. They are kept in fields so that UnsubscribeMessages
        /// can end each subscription made in SubscribeMessages.
        /// </summary>
        private MvxSubscriptionToken _likeDoneSubscriptionToken;
        private MvxSubscriptionToken _shareDoneSubscriptionToken;
        private MvxSubscriptionToken _commentDoneSubscriptionToken;
        private MvxSubscriptionToken _translatedPostSubscriptionToken;
        private MvxSubscriptionToken _shareLoadingSubscriptionToken;
        private MvxSubscriptionToken _onProviderMessageReceived;
        private MvxSubscriptionToken _globalPlayerStateUpdatedMessage;

        #endregion

        #region Lifecycle

        /// <summary>
        /// Subscriptions start here and end in ViewDestroy, so the message handlers only act while
        /// the view exists.
        /// </summary>
        public override void ViewCreated()
        {
            DoViewCreated();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            DoViewDestroy();
        }

        public override void ViewAppeared()
        {
            DoViewAppeared();
        }

        /// <summary>
        /// Runs after PrepareImpl has stored Nav, which InitializeLogic reads to choose what to
        /// load first.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each of these expression-bodied getters builds a new command object every time the
        /// property is read. All of them route to the Do… delegates below.
        /// </summary>
        public IMvxAsyncCommand<MoblockViewModel> MoblockClickedCommand => new MvxAsyncCommand<MoblockViewModel>(DoMoblockClicked);

        public IMvxAsyncCommand<PostMoblockViewModel> ShowChannelsAndCategoriesActionSheetCommand =>
                        new MvxAsyncCommand<PostMoblockViewModel>(DoShowChannelsAndCategoriesActionSheet);

        public IMvxAsyncCommand<object> ShowLikesPopOverCommand => new MvxAsyncCommand<object>(DoShowLikesPopOver);

        public IMvxAsyncCommand<string> SearchCommand => new MvxAsyncCommand<string>(DoSearch);

        public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefreshCommand);

        public IMvxAsyncCommand LoadNextPostsCommand => new MvxAsyncCommand(DoLoadNextPosts);

        public IMvxAsyncCommand<MoblockViewModel> ShowPostCommand => new MvxAsyncCommand<MoblockViewModel>(DoShowPost);

        public IMvxAsyncCommand<PostMoblockViewModel> ShowNextPostCommand => new MvxAsyncCommand<PostMoblockViewModel>(DoShowNextPost);

        public IMvxAsyncCommand<CategoryLightSdo> NavigateToCategoryCommand => new MvxAsyncCommand<CategoryLightSdo>(DoNavigateToCategoryCommand);

        public IMvxAsyncCommand<string> ResetToEltariaSearch => new MvxAsyncCommand<string>(DoResetToEltariaSearchCommand);

        public IMvxAsyncCommand<string> SelectPreviousSearchCommand => new MvxAsyncCommand<string>(DoSelectPreviousSearchCommand);

        #endregion

        #region Props

        /// <summary>
        /// Zero when no list has been assigned. It has no setter of its own, so the PostsList
        /// setter raises its change notification.
        /// </summary>
        public int PostsCount => PostsList?.Count ?? 0;

        public bool CommentsRequested { get; set; }

        public string TxtPreviousSearches => EmbeddedResources.Search.TxtPreviousSearches;
        
        public string TxtLastViewed => EmbeddedResources.Search.TxtLastViewedLabel;

        public Navigation Nav
        {
            get => _nav;
            set => SetProperty(ref _nav, value);
        }

        public bool ShouldCheckPlayerState
        {
            get { return _shouldCheckPlayerState; }
            set { SetProperty(ref _shouldCheckPlayerState, value); }
        }

        public bool IsRefreshing
        {
            get { return _isRefreshing; }
            set { SetProperty(ref _isRefreshing, value); }
        }

        public EltariaPostSdo CurrentlyFocusedPost
        {
            get { return _currentlyPostSdo; }
            set { SetProperty(ref _currentlyPostSdo, value); }
        }


        public EltariaPostSdo SelectedPost
        {
            get { return _selectedPost; }
            set { SetProperty(ref _selectedPost, value); }
        }

        public bool IsLoadingNextPosts
        {
            get { return _isLoadingNextPosts; }
            set { SetProperty(ref _isLoadingNextPosts, value); }
        }

        public MvxObservableCollection<MoblockViewModel> PostsList
        {
            get { return _postsList; }
            set
            {
                SetProperty(ref _postsList, value);
                RaisePropertyChanged(() => this.PostsCount);
                // Replacing the list also refreshes the podcast items inside the new list. Items
                // added later with AddRange, or removed with Clear, do not pass through this
                // setter.
                _postsList?.UpdatePodcastsInPosts();
            }
        }


        public PostMoblockViewModel PostToUpdate
        {
            get { return _postToUpdate; }
            set { SetProperty(ref _postToUpdate, value); }
        }

        public bool NoPostInList
        {
            get { return _noPostInList; }
            set { SetProperty(ref _noPostInList, value); }
        }

        public string Error
        {
            get { return _error; }
            set { SetProperty(ref _error, value); }
        }

        public long TotalResults
        {
            get => _totalResults;
            set => SetProperty(ref _totalResults, value);
        }

        /// <summary>
        /// Raises the change notification on every assignment, even when the value is unchanged,
        /// unlike the SetProperty-based properties.
        /// </summary>
        public string CurrentSearchTerm
        {
            get => _currentSearchTerm;
            set
            {
                _currentSearchTerm = value;
                RaisePropertyChanged(() => CurrentSearchTerm);
            }
        }

        public bool FacetsMenuVisibility
        {
            get => _facetsMenuVisibility;
            set => SetProperty(ref _facetsMenuVisibility, value);
        }


        public FacetsViewModel FacetsViewModel
        {
            get => _facetsViewModel;
            set => SetProperty(ref _facetsViewModel, value);
        }

        public ExternalFacetViewModel SelectedExternalFacet
        {
            get => _selectedExternalFacet;
            set => SetProperty(ref _selectedExternalFacet, value);
        }

        public List<ExternalFacetViewModel> ExternalFacets
        {
            get => _externalFacets;
            // Also raises ShowExternalFacets, because that property is computed from this list and
            // has no notification of its own.
            set
            {
                _externalFacets = value;
                RaisePropertyChanged(() => ExternalFacets);
                RaisePropertyChanged(() => ShowExternalFacets);
            }
        }

        public bool ShowExternalFacets => ExternalFacets != null && ExternalFacets.Any();

        public bool ShowFacetsButton
        {
            get => _showFacetsButton;
            set => SetProperty(ref _showFacetsButton, value);
        }

        public bool ShouldDisplayAuthBanner
        {
            get
            {
                return _shouldDisplayAuthBanner;
            }
            set
            {
                SetProperty(ref _shouldDisplayAuthBanner, value);
            }
        }

        /// <summary>
        /// Previous searches are offered only while no term is entered, and only if at least one is
        /// stored.
        /// </summary>
        public bool ShouldShowPreviousSearches =>
            PreviousSearches != null && PreviousSearches.Any() && string.IsNullOrEmpty(CurrentSearchTerm);
        
        /// <summary>
        /// The current list counts as previous consultations only while the search term is empty,
        /// which is the case when the screen opens without a term.
        /// </summary>
        public bool ShouldShowPreviousConsultations =>
            PostsList != null && PostsList.Any() && string.IsNullOrEmpty(CurrentSearchTerm);

        public MvxObservableCollection<string> PreviousSearches
        {
            get => _previousSearches;
            // Also raises ShouldShowPreviousSearches, which depends on this collection.
            set
            {
                _previousSearches = value;
                RaisePropertyChanged(() => PreviousSearches);
                RaisePropertyChanged(() => ShouldShowPreviousSearches);
            }
        }


        #endregion


        #region Command delegates

        /// <summary>
        /// Opens the detail for any moblock type. An exception from the detail service goes to
        /// ManageViewModelException instead of escaping the command.
        /// </summary>
        private async Task DoMoblockClicked(MoblockViewModel moblockViewModel)
        {
            try
            {
                await MoblockDetailService.Instance.ShowDetail(moblockViewModel, CancellationToken);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }

            return;
        }

        // will go to the channels or categories view if there are more than one item
        // otherwise will go to the details view directly
        private async Task DoShowChannelsAndCategoriesActionSheet(PostMoblockViewModel vm)
        {
            // When the first chip is a category and the post has exactly one category, the
            // moblock's own category command navigates straight to it.
            if (vm.FirstCategoryOrChannel.IsCategory && vm.Post.CategoryList.Count() == 1)
            {
                await vm.NavigateToCategoryCommand.ExecuteAsync(vm.FirstCategoryOrChannel.Category);
            }
            else if (vm.FirstCategoryOrChannel.IsChannel && vm.Post.ChannelIds.Count() == 1 &&
                     vm.Post.CategoryList.Count() == 0)
            {
                // Closes this search screen first, then publishes the channel-change event
                // carrying the channel id.
                await Close();
                EltariaMvxMessenger.Instance.Publish(new MvxChangeChannelActivationEvent(this, vm.FirstCategoryOrChannel.Channel.Id));
            }
            else
            {
                // Every other combination goes to the action sheet, for example two categories, or
                // a channel together with a category.
                await NavigationService.Instance.Navigate<ChannelsAndCategoriesActionSheetViewModel,
                    ChannelsAndCategoriesActionSheetViewModel.Navigation>
                (new ChannelsAndCategoriesActionSheetViewModel.Navigation(vm));
            }
        }

        /// <summary>
        /// Opens the reaction details for the focused post, passing a null first argument and the
        /// post id.
        /// </summary>
        private async Task DoShowLikesPopOver(object senderView = null)
        {
            if (CurrentlyFocusedPost == null)
            {
                return;
            }

            try
            {
                await NavigationService.Instance.Navigate<CustomReactionDetailViewModel, CustomReactionDetailViewModel.Navigation>(
                    new CustomReactionDetailViewModel.Navigation(null, CurrentlyFocusedPost.Id));
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        /// <summary>
        /// Opens a new search screen. On iOS it gets an empty term, so its InitializeLogic reaches
        /// LoadPreviousSearches. On other platforms the typed term is passed and searched as soon
        /// as the screen loads.
        /// </summary>
        private async Task DoSearch(string searchTerm)
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                await NavigationService.Instance.Navigate<SearchViewModel, SearchViewModel.Navigation>(
                    new Navigation { SearchTerm = "" });
            }
            else
            {
                await NavigationService.Instance.Navigate<SearchViewModel, SearchViewModel.Navigation>(
                    new Navigation { SearchTerm = searchTerm });
            }
        }

        /// <summary>
        /// Re-runs whichever load matches the current state. When offline it returns before
        /// IsRefreshing is set, so no refresh indicator appears.
        /// </summary>
        private async Task DoRefreshCommand()
        {
            if (!ResilienceService.Instance.IsConnected) return;
            IsRefreshing = true;

            if (PostsList == null)
                PostsList = new MvxObservableCollection<MoblockViewModel>();

            if (!string.IsNullOrWhiteSpace(CurrentSearchTerm))
            {
                // Priority order: selected internal filters first, then a selected external
                // source, then the plain text query. The external branch relies on
                // LoadExternalSearchFacet having set FacetsViewModel to null.
                if (FacetsViewModel != null && FacetsViewModel.SelectedFilters.Safe().Any())
                {
                    await LoadSearchFacets(FacetsViewModel.SelectedFilters);
                }
                else if (SelectedExternalFacet != null)
                {
                    await LoadExternalSearchFacet(SelectedExternalFacet);
                }
                else
                {
                    await LoadSearchQuery(CurrentSearchTerm);
                }
            }
            else if (Nav.CategoryId != Guid.Empty)
            {
                await LoadCategory(Nav.CategoryId);
            }
            
            IsRefreshing = false;
        }

        /// <summary>
        /// Ignores a request while a page is still loading or the device is offline, so repeated
        /// scroll events do not request the same page twice.
        /// </summary>
        private async Task DoLoadNextPosts()
        {
            if (IsLoadingNextPosts || !ResilienceService.Instance.IsConnected)
            {
                return;
            }

            IsLoadingNextPosts = true;

            // Category screens page by category. Without a category, only a search with a selected
            // external source loads more pages, so plain text results get no next page here.
            if (Nav?.CategoryId != Guid.Empty)
            {
                await LoadCategoryNextPosts();
            }
            else if (!string.IsNullOrWhiteSpace(CurrentSearchTerm) && SelectedExternalFacet != null)
            {
                await LoadExternalFacetNextPosts();
            }
            
            IsLoadingNextPosts = false;
        }


        /// <summary>
        /// Appends the next 20 posts of the category. Example: TotalResults is 45. Page 1 gives 20
        /// items, page 2 brings the list to 40 and page 3 to 45. After that the count equals the
        /// total and no further request is made.
        /// </summary>
        private async Task LoadCategoryNextPosts()
        {
            if (_noMorePostsInCategory || !ResilienceService.Instance.IsConnected)
            {
                return;
            }
            try
            {
                if (PostsList.Count == TotalResults)
                {
                    return;
                }

                // The page number is computed before Task.Run, so the lambda captures a fixed
                // value. If the request throws, the counter is unchanged and the next call asks
                // for the same page again.
                int pageToLoad = _categoryPageNumber+1;
                var catPosts = await Task.Run(() =>
                {
                    return SearchService.Instance.SearchPosts(Nav.CategoryId, 20, pageToLoad, CancellationToken);
                });
                if (catPosts.Documents.Safe().Select(d => d.Document).Any())
                {
                    _noMorePostsInCategory = false;
                    _categoryPageNumber++;
                    List<EltariaPostSdo> posts = catPosts.Documents.Safe().Select(d => d.Document).ToList();
                    if (posts.Count>0)
                    {
                        // The moblocks are tagged with SearchViewModel as their origin type.
                        // HandleShareDoneOnWall later reads this tag.
                        PostsList?.AddRange(posts.ToPostMoblockViewModels(TrackingService.Instance.ChannelNavigationTracker, typeof(SearchViewModel)));

                        if (EltariaApp.Instance.CurrentDevice.IsIos) //Workaround p/ resolver problemas de scroll no wall, quando há pesquisa por categoria
                            await RaisePropertyChanged(() => PostsList);
                    }
                }
                else
                {
                    // An empty page marks the category as exhausted until a fresh load resets
                    // paging.
                    _noMorePostsInCategory = true;
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        /// <summary>
        /// Loads the next page from the selected external source. It uses the same page size of 20,
        /// the shared page counter and the current search term.
        /// </summary>
        private async Task LoadExternalFacetNextPosts()
        {
            if (_noMorePostsInCategory && !ResilienceService.Instance.IsConnected)
            {
                return;
            }
            try
            {
                if (PostsList.Count == TotalResults)
                {
                    return;
                }

                int pageToLoad = _categoryPageNumber+1;
                var searchResponses = await Task.Run(() =>
                {
                    return ExternalSearchService.Instance.SearchPosts(SelectedExternalFacet.Infos.Id, 20, pageToLoad, CurrentSearchTerm, CancellationToken);
                });

                if (searchResponses?.Results != null && searchResponses.Results.Values.Any())
                {
                    _noMorePostsInCategory = false;
                    _categoryPageNumber++;
                    // Results arrive grouped in a dictionary. SelectMany flattens all groups into
                    // one sequence of external moblocks, in dictionary order.
                    var items = searchResponses.Results?.Values.SelectMany(r => r.ToList());
                    if (items.Count() > 0)
                    {
                        PostsList?.AddRange(items.ToExternalMoblockViewModels());
                        
                        if (EltariaApp.Instance.CurrentDevice.IsIos) //Workaround p/ resolver problemas de scroll no wall, quando há pesquisa por categoria
                            await RaisePropertyChanged(() => PostsList);
                    }
                }
                else
                {
                    _noMorePostsInCategory = true;
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        /// <summary>
        /// External results open their URL in the in-app web browser. Post moblocks open the post
        /// detail with the moblock's bookmark info and the current category id. The busy callback
        /// lets the detail service drive IsBusy while it works.
        /// </summary>
        private async Task DoShowPost(MoblockViewModel vm)
        {
            if (vm is ExternalResultMoblockViewModel externalVm)
            {
                XService.Instance.WebBrowser.ShowWebPage(externalVm.Url);
            }
            else if (vm is PostMoblockViewModel viewModel)
            {
                // A post moblock without a post, or a tap during a load, is ignored.
                if (viewModel.Post == null || IsLoading)
                    return;
                
                try
                {
                    await PostDetailService.Instance.ShowDetail(PostDetailNavigation.Create(
                        viewModel,
                        viewModel.BookmarkInfos,
                        categoryId: Nav.CategoryId), delegate (bool isBusy) { IsBusy = isBusy; }, CommentsRequested,
                        CancellationToken);
                }
                catch (Exception ex)
                {
                    ManageViewModelException(ex);
                }
            }
        }

        /// <summary>
        /// Same as DoShowPost for post moblocks, except that it builds a fresh BookmarkViewModel
        /// from the post instead of using the moblock's BookmarkInfos.
        /// </summary>
        private async Task DoShowNextPost(PostMoblockViewModel viewModel)
        {
            if (viewModel.Post == null || IsLoading)
                return;
            
            try
            {
                await PostDetailService.Instance.ShowDetail(PostDetailNavigation.Create(
                    viewModel,
                    new BookmarkViewModel(viewModel.Post),
                    categoryId: Nav.CategoryId), delegate (bool isBusy) { IsBusy = isBusy; }, CommentsRequested,
                    CancellationToken);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Pushes a new search screen for the chosen category. The request is ignored for a null
        /// category, a missing Nav, the category already shown, a load in progress, or an offline
        /// device.
        /// </summary>
        private Task DoNavigateToCategoryCommand(CategoryLightSdo category)
        {
            if (category == null || Nav == null || Nav.CategoryId == category.Id || IsLoading || !ResilienceService.Instance.IsConnected)
                return Task.CompletedTask;

            var searchNavigation = new Navigation() {CategoryName = category.Name, CategoryId = category.Id};
            return NavigationService.Instance.Navigate<SearchViewModel, Navigation>(searchNavigation);
        }
        
        /// <summary>
        /// Re-runs a local query for the term. LoadSearchQuery clears any selected external source,
        /// so later refreshes and paging treat the results as local.
        /// </summary>
        private async Task DoResetToEltariaSearchCommand(string term)
        {
            await LoadSearchQuery(term);
        }

        private async Task DoSelectPreviousSearchCommand(string search)
        {
            // LoadSearchQuery sets the same term again at its start. Setting it here first updates
            // the bound field before the search begins.
            CurrentSearchTerm = search;
            await LoadSearchQuery(search);
        }

        #endregion

        #region Other Command delegates

        private void DoViewCreated()
        {
            SubscribeMessages();
        }

        private void DoViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            UnsubscribeMessages();
        }

        private void DoViewAppeared()
        {
            // Hides the bottom navigation every time the view appears, not only the first time.
            this.IsBottomNavigationVisible(false, nameof(DoViewAppeared));
        }

        #endregion

        #region Prepare

        protected override void PrepareImpl(Navigation parameter)
        {
            // Stores the navigation parameters. Initialize, refresh, paging and detail navigation
            // all read Nav later.
            Nav = parameter;
        }

        #endregion

        #region Initialize & Logic

        /// <summary>
        /// Chooses the first load. A non-empty category id wins over a search term, and with
        /// neither set the screen falls back to previous searches.
        /// </summary>
        private async Task InitializeLogic()
        {
            try
            {
                IsBusy = IsLoading = true;

                if (Nav.CategoryId != Guid.Empty)
                {
                    // Tracking starts through Subscribe() and is not awaited, so loading continues
                    // at once.
                    Eltaria.Mobile.Core.Services.Tracking.TrackingService.Instance.TrackChannel(TrackingChannelType.Category).Subscribe();
                    await LoadCategory(Nav.CategoryId);
                }
                else if (!string.IsNullOrWhiteSpace(Nav.SearchTerm))
                {
                    Eltaria.Mobile.Core.Services.Tracking.TrackingService.Instance.TrackChannel(TrackingChannelType.Search).Subscribe();

                    await LoadSearchQuery(Nav.SearchTerm);
                }
                else
                {
                    await LoadPreviousSearches();
                }
                
                IsBusy = IsLoading = false;
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        /// <summary>
        /// Loads page 1 of a category, replacing the list, resetting filters and paging, and
        /// recording the total count. Failures are reported, and the busy flags are cleared after
        /// the try block either way.
        /// </summary>
        private async Task LoadCategory(Guid categoryId)
        {
            try
            {
                IsBusy = IsLoading = true;

                // Empties the list first so the view clears while the request runs.
                PostsList = new MvxObservableCollection<MoblockViewModel>();
                // Resets the filters to empty sets, so a refresh on a category screen does not
                // take the filter branch.
                FacetsViewModel = new FacetsViewModel(this, new Dictionary<string, IList<FacetResult>>(), new Dictionary<string, FacetResult>());
                this._categoryPageNumber = 1;
                var categoryResult = await Task.Run(() =>
                {
                    return SearchService.Instance.SearchPosts(categoryId, 20, _categoryPageNumber, CancellationToken);
                });

                // Category results get no filter button.
                ShowFacetsButton = false;


                PostsList = new MvxObservableCollection<MoblockViewModel>(categoryResult?.Documents.Safe().
                    Select(d => d.Document).ToList().ToPostMoblockViewModels(TrackingService.Instance.ChannelNavigationTracker, typeof(SearchViewModel)));

                // A null result leaves TotalResults at 0 and the list empty, which makes
                // NoPostInList true.
                TotalResults = categoryResult?.TotalCount ?? 0;
                NoPostInList = PostsList?.Count <= 0;
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }

            IsBusy = IsLoading = false;
        }

        public void ToggleFacetsMenu()
        {
            // Called from the facet menu to open or close it, by flipping the bound visibility
            // flag.
            FacetsMenuVisibility = !FacetsMenuVisibility;
        }

        public async Task LoadPreviousSearches()
        {
        }

        /// <summary>
        /// Runs a local text search. It resets the list, filters, external source selection and
        /// paging, then loads the external sources for the same term.
        /// </summary>
        public async Task LoadSearchQuery(string searchTerm)
        {
            try
            {
                IsBusy = IsLoading = true;
                CurrentSearchTerm = searchTerm;
                SelectedExternalFacet = null;
                PostsList = new MvxObservableCollection<MoblockViewModel>();
                FacetsViewModel = new FacetsViewModel(this, new Dictionary<string, IList<FacetResult>>(), new Dictionary<string, FacetResult>());
                
                // An empty term makes no request. The list was just emptied, so NoPostInList
                // becomes true and the filter button is hidden.
                if (string.IsNullOrEmpty(CurrentSearchTerm))
                {
                    ExternalFacets = null;
                    TotalResults = 0;
                    NoPostInList = PostsList?.Count <= 0;

                    IsBusy = IsLoading = false;
                    ShowFacetsButton = !NoPostInList;
                }
                else
                {
                    ExternalFacets = null;
                    NoPostInList = false;
                    this._categoryPageNumber = 1;

                    // A text search with no filters applied.
                    SearchResult<EltariaPostSdo> textSearchResult = await Task.Run(() =>
                    {
                        return SearchService.Instance.SearchPosts(CurrentSearchTerm, CancellationToken);
                    });

                    PostsList = new MvxObservableCollection<MoblockViewModel>(textSearchResult?.Documents?.Select(d => d.Document)
                        .ToList().ToPostMoblockViewModels(TrackingService.Instance.ChannelNavigationTracker, typeof(SearchViewModel)));
                    // Builds the filter menu from the facet groups in the result, passing the
                    // SelectedFilters of the FacetsViewModel created at the start of this call.
                    FacetsViewModel = new FacetsViewModel(this, textSearchResult?.Facets, FacetsViewModel?.SelectedFilters);
                    TotalResults = textSearchResult?.TotalCount ?? 0;
                    NoPostInList = PostsList?.Count <= 0;

                    // The busy flags are cleared before the external sources load, so local
                    // results show without waiting for them.
                    IsBusy = IsLoading = false;
                    ShowFacetsButton = !NoPostInList;

                    await LoadExternalFacets(searchTerm);
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
                IsBusy = IsLoading = false;
            }
        }

        /// <summary>
        /// Fills ExternalFacets only when the current company has external search enabled.
        /// Otherwise the list keeps the null value set by LoadSearchQuery.
        /// </summary>
        private async Task LoadExternalFacets(string searchTerm)
        {
            if (EltariaApp.Instance.CurrentCompanyParameters.EnableExternalSearch)
            {
                var externalFacets = await Task.Run(() =>
                {
                    return ExternalSearchService.Instance.GetFacets(null, 75, 1, searchTerm, CancellationToken);
                });
                if (externalFacets?.Facets != null)
                {
                    // Keeps sources that have no error, plus sources whose only failure is
                    // authentication, so the user can reauthorize from the list. The banner shows
                    // when any kept source needs authentication.
                    ExternalFacets = externalFacets.Facets.Values.Where(f => !f.HasError || (f.HasError && f.HasAuthenticationError)).ToList().ToExternalFacetViewModels(this);
                    ShouldDisplayAuthBanner = ExternalFacets.Any(f => f.HasAuthError);

                    // Builds the local search entry, named after the current company, with its
                    // count taken from TotalResults cast to int. No Id is set on it.
                    var localSearch = new ExternalSearchFacetInfos()
                    {
                        Name = EltariaApp.Instance.CurrentCompany.Name,
                        Count = (int)TotalResults,
                    };

                    var localVm = new ExternalFacetViewModel(localSearch, this);
                    localVm.IsSelected = true;
                    // The local entry is inserted first and marked selected, so the local results
                    // just loaded appear as the active source.
                    ExternalFacets.Insert(0, localVm);
                }
            }
        }

        /// <summary>
        /// Re-runs the current text search with the given filters. A null filter set does nothing,
        /// not even toggling the busy flags.
        /// </summary>
        public async Task LoadSearchFacets(IDictionary<string, FacetResult> facets)
        {
            if (facets != null)
            {
                try
                {
                    IsBusy = IsLoading = true;
                    PostsList = new MvxObservableCollection<MoblockViewModel>();
                    this._categoryPageNumber = 1;

                    var searchResult = await Task.Run(() =>
                    {
                        return SearchService.Instance.SearchPosts(CurrentSearchTerm, facets, CancellationToken);
                    });

                    PostsList = new MvxObservableCollection<MoblockViewModel>(searchResult.Documents.Select(d => d.Document).ToList().ToPostMoblockViewModels(TrackingService.Instance.ChannelNavigationTracker, typeof(SearchViewModel)));
                    // Rebuilds the filter menu from the new result while keeping the previously
                    // selected filters.
                    FacetsViewModel = new FacetsViewModel(this, searchResult.Facets, FacetsViewModel?.SelectedFilters.Safe());
                    // Clearing the external selection keeps refresh and paging on the local path.
                    SelectedExternalFacet = null;
                    TotalResults = searchResult.TotalCount;
                    NoPostInList = PostsList.Count <= 0;
                    ShowFacetsButton = !NoPostInList;
                }
                catch (Exception e)
                {
                    ManageViewModelException(e);
                }

                IsBusy = IsLoading = false;
            }
        }

        /// <summary>
        /// Switches the results to the chosen source. A source that needs authentication starts a
        /// provider authorization instead. A source with an empty id reruns the local search.
        /// </summary>
        public async Task LoadExternalSearchFacet(ExternalFacetViewModel facetViewModel)
        {
            try
            {
                if (facetViewModel == null)
                {
                    return;
                }
                
                // Deselects every source, then selects the chosen one, so exactly one entry shows
                // as active.
                foreach (var facet in ExternalFacets)
                {
                    facet.IsSelected = false;
                }

                facetViewModel.IsSelected = true;

                if (facetViewModel.HasAuthError && facetViewModel.AuthorizationRequest != null)
                {
                    string authUrl = facetViewModel.AuthorizationRequest.AuthorizationRequestUrl;
                    string callbackUrl = facetViewModel.AuthorizationRequest.CallbackUrl;
                    SocialAuthorizationMode authMode = SocialAuthorizationMode.Mobile;
                    bool shouldShowLoader = false;

                    // Sources whose authorization method is POST first fetch a new URL pair from
                    // the M365 reauthorization call, then use server mode with a loader. Other
                    // sources use the request's own URLs in mobile mode.
                    if (facetViewModel.Infos.AuthorizationMethod == "POST")
                    {
                        var req = await ExternalSearchService.Instance.GetReAUthUrlM365(facetViewModel.AuthorizationRequest.AuthorizationRequestUrl);
                        authUrl = req.Url;
                        callbackUrl = req.CallbackUrl;
                        authMode = SocialAuthorizationMode.Server;
                        shouldShowLoader = true;
                    }
                    
                    ExternalFacetsReauthCallback = true;
                    EltariaMvxMessenger.Instance.Publish(new MvxMsgProviderAuthRequest(this, ViewLocation.UserProfile, facetViewModel.AuthorizationRequest.ProviderType,
                        new Uri(authUrl), new Uri(callbackUrl), authMode, facetViewModel.AuthorizationRequest.UseViewController, showLoaderDuringAuthProcess: shouldShowLoader));
                    // Returns without loading results. OnProvider reloads the external sources
                    // once authorization reports success.
                    return;
                }

                IsLoading = IsBusy = true;

                PostsList.Clear();
                NoPostInList = false;

                // An empty id marks the local search. Filters are reset and LoadSearchFacets
                // reruns the query with an empty filter set, clearing SelectedExternalFacet on the
                // way.
                if (facetViewModel.Infos.Id == Guid.Empty)
                {
                    FacetsViewModel = new FacetsViewModel(this, new Dictionary<string, IList<FacetResult>>(), new Dictionary<string, FacetResult>());
                    await LoadSearchFacets(new Dictionary<string, FacetResult>());

                    IsLoading = IsBusy = false;
                    return;
                }
                
                // Restarts the shared paging, so LoadExternalFacetNextPosts continues from page 2
                // of this source.
                _categoryPageNumber = 1;

                var response = await Task.Run(() =>
                {
                    return ExternalSearchService.Instance.SearchPosts(facetViewModel.Infos.Id, 20, _categoryPageNumber, CurrentSearchTerm, CancellationToken);
                });
                
                if (response!=null && response.IsSuccess())
                {
                    var items = response.Results.Values.SelectMany(r => r.ToList());
                    PostsList = new MvxObservableCollection<MoblockViewModel>(items.ToExternalMoblockViewModels());
                }

                // Removing the filter menu hides internal filters. It also makes DoRefreshCommand
                // choose the external-source branch.
                FacetsViewModel = null;
                SelectedExternalFacet = facetViewModel;
                // Without paging info the total equals the items loaded. Example: 12 items with no
                // paging info give TotalResults 12, so the next paging call stops at once because
                // the count already equals the total.
                if (response.PagingInfos != null)
                {
                    TotalResults = response.PagingInfos.Total;
                }
                else
                {
                    TotalResults = PostsList.Count;
                }
                ShowFacetsButton = false;
                NoPostInList = PostsList.Count <= 0;
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }

            IsLoading = IsBusy = false;
        }
        #endregion

        #region Messages

        /// <summary>
        /// Weak references mean the messenger does not keep this view model alive. The stored
        /// tokens are what keep each subscription active until UnsubscribeMessages runs.
        /// </summary>
        private void SubscribeMessages()
        {
            EltariaMvxMessenger.Instance.Subscribe<ReactionDoneMessage>(ref _likeDoneSubscriptionToken, LikeDone, MvxReference.Weak, null);
            EltariaMvxMessenger.Instance.Subscribe<ShareDoneMessage>(ref _shareDoneSubscriptionToken, ShareDone, MvxReference.Weak, null);
            EltariaMvxMessenger.Instance.Subscribe<CommentDoneMessage>(ref _commentDoneSubscriptionToken, CommentDone, MvxReference.Weak, null);
            EltariaMvxMessenger.Instance.Subscribe<TranslatedPostMessage>(ref _translatedPostSubscriptionToken, TranslatedPost, MvxReference.Weak, null);
            EltariaMvxMessenger.Instance.Subscribe<ShareLoadingMessage>(ref _shareLoadingSubscriptionToken, ShareLoading, MvxReference.Weak, null);
            EltariaMvxMessenger.Instance.Subscribe<MvxSocialNetworksUpdateMessage>(ref _onProviderMessageReceived, OnProvider, MvxReference.Weak, null);
            EltariaMvxMessenger.Instance.Subscribe<GlobalPlayerStateUpdatedMessage>(ref _globalPlayerStateUpdatedMessage, OnGlobalPlayerUpdatedReceived, MvxReference.Weak, null);
        }

        private void UnsubscribeMessages()
        {
            EltariaMvxMessenger.Instance.Unsubscribe<ReactionDoneMessage>(ref _likeDoneSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ShareDoneMessage>(ref _shareDoneSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<CommentDoneMessage>(ref _commentDoneSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<TranslatedPostMessage>(ref _translatedPostSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ShareLoadingMessage>(ref _shareLoadingSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<MvxSocialNetworksUpdateMessage>(ref _onProviderMessageReceived);
            EltariaMvxMessenger.Instance.Unsubscribe<GlobalPlayerStateUpdatedMessage>(ref _globalPlayerStateUpdatedMessage);
        }

        /// <summary>
        /// Declared async void to match the messenger's callback shape. It only forwards to
        /// HandleLikeDoneOnWall.
        /// </summary>
        private async void LikeDone(ReactionDoneMessage message)
        {
            await HandleLikeDoneOnWall(message);
        }

        /// <summary>
        /// Reloads a reacted post from the service and swaps it into its moblock. Messages for
        /// posts not in the list are ignored.
        /// </summary>
        private async Task HandleLikeDoneOnWall(ReactionDoneMessage message)
        {
            if (message != null)
            {
                PostMoblockViewModel moblockToUpdate = GetPostMoblock(message.PostId);
                if (moblockToUpdate == null)
                {
                    return;
                }

                // Uses CancellationToken.None, so the fetch is not cancelled together with the
                // view model's token.
                var updatedPost = await PostService.Instance.GetByIdAsync(new Guid(message.PostId.ToString()), CancellationToken.None,  true);
                if (updatedPost != null)
                {
                    moblockToUpdate.Post = updatedPost;

                    if (moblockToUpdate.SocialActionButtonsViewModel?.Reactions != null)
                    {
                        // Copies the reaction counts and the user's own reaction only when the
                        // button state differs from the fetched post.
                        if (moblockToUpdate.SocialActionButtonsViewModel.Reactions.MyReactionType != updatedPost.MyReaction)
                        {
                            if (updatedPost.ReactionsCountPerType != null)
                            {
                                moblockToUpdate.Post.ReactionsCountPerType = updatedPost.ReactionsCountPerType;
                            }

                            moblockToUpdate.Post.MyReaction = updatedPost.MyReaction;
                        }
                    }
                }


                // PostToUpdate is assigned and then raised again explicitly, because SetProperty
                // sends no notification when the same moblock is assigned twice in a row.
                PostToUpdate = moblockToUpdate;
                await RaisePropertyChanged(() => PostToUpdate);
            }
        }

        private void CommentDone(CommentDoneMessage message)
        {
            HandleCommentDoneOnWall(message);
        }

        private void HandleCommentDoneOnWall(CommentDoneMessage message)
        {
            PostMoblockViewModel moblockToUpdate = GetPostMoblock(message.PostId);
            if (moblockToUpdate == null)
            {
                return;
            }

            // On iOS the existing buttons view model is updated in place. On other platforms it is
            // replaced with a new one built with HomeViewModel as its origin type.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                moblockToUpdate.SocialActionButtonsViewModel.UpdatePostDatas(moblockToUpdate);
            }
            else
            {
                moblockToUpdate.SocialActionButtonsViewModel =
                    new SocialActionButtonsViewModel(moblockToUpdate, typeof(HomeViewModel),
                        moblockToUpdate.ChannelId, moblockToUpdate);
            }

            PostToUpdate = moblockToUpdate;
            RaisePropertyChanged(() => PostToUpdate);
        }

        private void ShareDone(ShareDoneMessage message)
        {
            HandleShareDoneOnWall(message);
        }

        /// <summary>
        /// Returns the first post moblock whose post id matches, or null if none matches. Moblocks
        /// of other types are skipped.
        /// </summary>
        private PostMoblockViewModel GetPostMoblock(Guid postId)
        {
            return PostsList.Safe().FirstOrDefault(vm => { return vm is PostMoblockViewModel pmbvm && pmbvm.Post.Id == postId; })
                as PostMoblockViewModel;
        }

        private void HandleShareDoneOnWall(ShareDoneMessage message)
        {
            var moblockToUpdate = GetPostMoblock(message.PostId);
            if (moblockToUpdate == null)
            {
                return;
            }

            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                moblockToUpdate.SocialActionButtonsViewModel.UpdatePostDatas(moblockToUpdate);
            }
            else
            {
                // Keeps SearchViewModel as the origin type only for moblocks created by this
                // screen. Any other origin is treated as HomeViewModel.
                var viewModelFromType = moblockToUpdate.ViewModelFromType == typeof(SearchViewModel)
                    ? typeof(SearchViewModel)
                    : typeof(HomeViewModel);
                moblockToUpdate.SocialActionButtonsViewModel =
                    new SocialActionButtonsViewModel(moblockToUpdate, viewModelFromType,
                        moblockToUpdate.ChannelId, moblockToUpdate);
            }
        }


        private void TranslatedPost(TranslatedPostMessage message)
        {
            if (message.TranslatedPost == null)
            {
                return;
            }

            PostMoblockViewModel moblockToUpdate = GetPostMoblock(message.TranslatedPost.Id);
            if (moblockToUpdate == null)
            {
                return;
            }


            // When the translated post has no wall title, its wall text is used as the title.
            moblockToUpdate.Title = string.IsNullOrEmpty(message.TranslatedPost.WallTitle()) ? message.TranslatedPost.WallText() : message.TranslatedPost.WallTitle();
            moblockToUpdate.Text = message.TranslatedPost.WallText();
            moblockToUpdate.Post = message.TranslatedPost;
            
        }

        private void ShareLoading(ShareLoadingMessage message)
        {
            PostMoblockViewModel moblockToUpdate = GetPostMoblock(message.PostId);
            if (moblockToUpdate == null)
            {
                return;
            }

            // Mirrors the share progress of one post onto its action buttons, for example while a
            // share is being prepared.
            moblockToUpdate.SocialActionButtonsViewModel.IsShareLoading = message.IsLoading;
        }

        /// <summary>
        /// After a successful provider authorization, reloads the external sources for the current
        /// term, so the reauthorized source drops its error state.
        /// </summary>
        private async void OnProvider(MvxSocialNetworksUpdateMessage authorization)
        {
            try
            {
                if (authorization.IsSuccess())
                {
                    await LoadExternalFacets(CurrentSearchTerm);
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private void OnGlobalPlayerUpdatedReceived(GlobalPlayerStateUpdatedMessage message)
        {
            if (message == null)
            {
                return;
            }

            // Refreshes podcast items only when the list has entries.
            if (PostsList.Safe().Any())
            {
                PostsList.UpdatePodcastsInPosts();
            }
            
            ShouldCheckPlayerState = true;
        }

        #endregion

        #region Nested type: Navigation

        /// <summary>
        /// Parameters for opening a search screen. A CategoryId of Guid.Empty means no category,
        /// and then SearchTerm decides between a query and previous searches.
        /// </summary>
        public class Navigation
        {
            public Guid CategoryId { get; set; }
            public string CategoryName { get; set; }
            public string SearchTerm { get; set; }
        }

        #endregion


    }
}
