/*
 * Drives a screen that lists the current user's own posts in date sections, with facet filters,
 * paged loading, a detail screen, deletion and a gallery entry point for creating content.
 * Initialize builds an empty FacetsViewModel and calls LoadSearchFacets, which replaces Posts with
 * page 1 of the search and rebuilds the facets from the result. DoLoadNextPosts then appends pages
 * of 20, merging items into a section that has the same date. Results from the detail screen,
 * indexing notifications and not-processed messages either patch the sections in place or trigger
 * a full refresh. View lifecycle hooks attach and release the gallery events and subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.MyContent;
using Eltaria.DataObject.Push.Payload;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.Services.MyContent;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Search;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Search;
using Eltaria.Mobile.Core.ViewModels.Ugc.Article;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Search.Models.Search;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.MyContents;

public class MyContentsViewModel : BaseViewModel, IFacetMenuViewModel
{
    /// <summary>
    /// Date sections of post items. Group Count values are summed in RaisePostRemovedFromSection to
    /// get flat positions.
    /// </summary>
    private SectionedObservableCollection<MyContentItemGroupViewModel> _posts;
    private long _totalResults;
    private bool _hasPosts;
    private bool _isInitializing;
    private bool _facetsMenuVisibility;
    private FacetsViewModel _facetsViewModel;
    private bool _showFacetsButton;
    private bool _isLoadingNext;
    /// <summary>
    /// Last page loaded. LoadSearchFacets resets it to 1, and it only advances when a next page
    /// returns documents.
    /// </summary>
    private int _pageNumber;
    /// <summary>
    /// Set when a next-page request returns no documents. While set, DoLoadNextPosts returns at
    /// once; DoRefresh and any non-empty page clear it.
    /// </summary>
    private bool _noMorePosts;
    /// <summary>
    /// Once true, further gallery selections are ignored, so one selection cannot start two
    /// creation navigations.
    /// </summary>
    private bool _isCreatingUgc;
    /// <summary>
    /// Set by the subscription in InitializeLogic and used by DoViewDestroy to unsubscribe.
    /// </summary>
    private MvxSubscriptionToken _notProcessedToken;
    /// <summary>
    /// Created in DoViewCreated, then disposed and nulled in DoViewDestroy.
    /// </summary>
    private IDisposable _postSocIndexedDisposable;

    public override Task Initialize()
    {
        return InitializeLogic();
    }

    public override void ViewAppearing()
    {
        base.ViewAppearing();
        DoViewAppearing();
    }

    public override void ViewDisappearing()
    {
        base.ViewDisappearing();
        DoViewDisappearing();
    }

    public override void ViewCreated()
    {
        base.ViewCreated();
        DoViewCreated();
    }

    public override void ViewDestroy(bool viewFinishing = true)
    {
        // Releases this view model's subscriptions before the base teardown runs.
        DoViewDestroy(viewFinishing);

        base.ViewDestroy(viewFinishing);
    }

    public override void ViewAppeared()
    {
        // Hides the bottom navigation each time the view has appeared.
        this.IsBottomNavigationVisible(false);
    }

    /// <summary>
    /// Each read of these properties builds a new command instance, so no command state is shared
    /// between reads.
    /// </summary>
    public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefresh);

    public IMvxAsyncCommand LoadNextPostsCommand => new MvxAsyncCommand(DoLoadNextPosts);

    public IMvxAsyncCommand<MyContentItemViewModel> ShowDetailCommand => new MvxAsyncCommand<MyContentItemViewModel>(DoShowDetail);

    public IMvxAsyncCommand<MyContentItemViewModel> DeletePostCommand => new MvxAsyncCommand<MyContentItemViewModel>(DoDeletePost);

    public SectionedObservableCollection<MyContentItemGroupViewModel> Posts
    {
        get => _posts;
        set => SetProperty(ref _posts, value);
    }

    public long TotalResults
    {
        get => _totalResults;
        set => SetProperty(ref _totalResults, value);
    }

    public bool HasPosts
    {
        get => _hasPosts;
        set => SetProperty(ref _hasPosts, value);
    }

    public bool IsInitializing
    {
        get => _isInitializing;
        set => SetProperty(ref _isInitializing, value);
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

    public bool ShowFacetsButton
    {
        get => _showFacetsButton;
        set => SetProperty(ref _showFacetsButton, value);
    }

    public bool IsLoadingNext
    {
        get => _isLoadingNext;
        set => SetProperty(ref _isLoadingNext, value);
    }

    private Task DoRefresh()
    {
        // Skipped when offline or before FacetsViewModel has selected filters. Clearing
        // _noMorePosts afterwards lets paging resume after the reload.
        if (!ResilienceService.Instance.IsConnected || FacetsViewModel?.SelectedFilters == null)
        {
            return Task.CompletedTask;
        }

        _noMorePosts = false;
        return LoadSearchFacets(FacetsViewModel.SelectedFilters);
    }

    private async Task DoLoadNextPosts()
    {
        // Returns early when offline, after the last page, or during a full load or another page
        // load, so page requests never overlap.
        if (!ResilienceService.Instance.IsConnected || _noMorePosts || IsLoading || IsLoadingNext)
        {
            return;
        }

        try
        {
            //To prevent (due to eventual consistency) to load new posts created by user before opening "MyContentsViewModel"
            if (Posts.Count == TotalResults)
            {
                // TotalResults comes from the total count reported by the last full load.
                return;
            }

            // Requests the page after the last loaded one. For example, after the initial load
            // _pageNumber is 1, so page 2 is requested and becomes current only if it has
            // documents; an empty or failed request leaves it unchanged.
            int page = _pageNumber + 1;

            IsLoadingNext = true;

            SearchResult<MyContentPostSdo> searchResult = await SearchService.Instance.SearchPostsForMyContents(FacetsViewModel.SelectedFilters, 20, page, CancellationToken);

            if (searchResult.Documents.Select(d => d.Document).Any())
            {
                _noMorePosts = false;
                _pageNumber++;

                // The page is grouped by date. A group whose Date equals an existing section's
                // Date has its items appended to that section, so a day split across two pages
                // keeps one heading. Any other group is added as a new section at the end.
                foreach (MyContentItemGroupViewModel group in searchResult.Documents.Select(d => d.Document).ToList().ToMyContentItemViewModels(this))
                {
                    MyContentItemGroupViewModel existingGroup = Posts.FirstOrDefault(g => g.Date == group.Date);
                    if (existingGroup != null)
                    {
                        foreach (MyContentItemViewModel item in group.Posts)
                        {
                            existingGroup.Posts.Add(item);
                        }
                    }
                    else
                    {
                        Posts.Add(group);
                    }
                }
            }
            else
            {
                // An empty page marks the end of the list.
                _noMorePosts = true;
            }

            IsLoadingNext = false;
        }
        catch (Exception loadNextPostException)
        {
            ManageViewModelException(loadNextPostException);
        }
        finally
        {
            IsLoadingNext = false;
        }
    }

    private async Task DoShowDetail(MyContentItemViewModel item)
    {
        if (item == null || item?.Post == null)
        {
            return;
        }

        // User articles and user videos open only once Processed. Taps on them in any other state
        // are ignored.
        if (item.Post.PostSocSubType == PostSocSubtypeSdo.UserArticle ||
            item.Post.PostSocSubType == PostSocSubtypeSdo.UserVideo)
        {
            if (item.Post.State != PostSocStateSdo.Processed)
            {
                return;
            }
        }

        // We get again the post here just to be sure the post data is correct (e.g. for the videos in Transcoding and Moderation states
        // we cannot trust the data returned by the search)
        if (item.Post.State == PostSocStateSdo.Processed)
        {
            // Replaces the search copy with the server copy. If the fetch returns null, the search
            // data is kept.
            EltariaPostSdo completePost = await PostService.Instance.GetByIdAsync(item.Post.Id, CancellationToken, true);

            if (completePost != null)
            {
                item.Post = completePost;
            }
        }

        // Opens the detail screen and awaits a result describing what the user did there. Null
        // means there is nothing to apply.
        MyContentPostResult postResult = await MyContentDetailService.Instance.ShowDetail(CancellationToken, item);
        if (postResult == null)
        {
            return;
        }

        if (postResult.Action == MyContentPostActionResult.Removed)
        {
            // Removal is handled before the lookup because it needs only the id.
            RemovePostFromList(postResult.PostId);
            return;
        }

        // Searches every section for the listed item with the returned id.
        MyContentItemViewModel post = Posts.Safe().SelectMany(p => p.Posts).FirstOrDefault(p => p.Post.Id == postResult.PostId);
        // If the post is no longer listed, every later action is ignored, unless the id is empty.
        if (post == null && postResult.PostId != Guid.Empty)
        {
            return;
        }

        if (postResult.Action == MyContentPostActionResult.Published || postResult.Action == MyContentPostActionResult.ScheduledDateChanged)
        {
            // With an empty id there is no item to move, so the whole list is reloaded. The later
            // branches all require a non-empty id, so they are skipped.
            if (postResult.PostId == Guid.Empty)
            {
                await RefreshCommand.ExecuteAsync();
            }
        }

        if (postResult.Action == MyContentPostActionResult.Saved)
        {
            // A save always reloads the whole list, whatever the id.
            await RefreshCommand.ExecuteAsync();
        }

        if (postResult.Action == MyContentPostActionResult.Published && postResult.PostId != Guid.Empty)
        {
            // A published post is marked Processed and moved to today's section by passing
            // DateTime.Now as its new date.
            post.State = PostSocStateSdo.Processed;
            ScheduledDateChangedCallback(post.Post.Id, DateTime.Now);
        }

        if (postResult.Action == MyContentPostActionResult.ScheduledDateChanged && postResult.PostId != Guid.Empty)
        {
            // Only this result subtype carries the new date. Any other result type with this
            // action leaves the item as it is.
            if (postResult is MyContentPostScheduledDateChangedResult scheduledDateResult)
            {
                ScheduledDateChangedCallback(post.Post.Id, scheduledDateResult.NewScheduledDate);
            }
        }

        if (postResult.Action == MyContentPostActionResult.Archived && postResult.PostId != Guid.Empty)
        {
            // Archiving changes only the state; the item stays in its section.
            post.State = PostSocStateSdo.archived;
        }
    }

    private async Task DoDeletePost(MyContentItemViewModel item)
    {
        try
        {
            // The item leaves the list before the service call, so it disappears at once. If the
            // call returns false or throws, the item is not restored and no toast is shown.
            RemovePostFromList(item.Post.Id);

            bool isDeletedSucceeded = await UgcService.Instance.DeleteContentAsync(item.Post.Id);

            if (isDeletedSucceeded)
            {
                // The confirmation appears only when the service reports success.
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, MyContent.TxtDeletedConfirmationLabel);
            }
        }
        catch (Exception deleteException)
        {
            ManageViewModelException(deleteException);
        }
    }

    private async Task InitializeLogic()
    {
        _pageNumber = 1;
        // HasPosts starts true so the empty state is not shown during the first load.
        // IsInitializing is cleared after the try, so it also ends on failure.
        HasPosts = true;
        IsInitializing = true;

        try
        {
            // An empty FacetsViewModel exists before the first load because LoadSearchFacets reads
            // its SelectedFilters when rebuilding it.
            FacetsViewModel = new FacetsViewModel(this, new Dictionary<string, IList<FacetResult>>(), new Dictionary<string, FacetResult>());

            TrackingService.Instance.TrackChannel(TrackingChannelType.None).Subscribe();

            // The first load runs with no filters selected.
            await LoadSearchFacets(new Dictionary<string, FacetResult>());

            UpdateNotProcessedBtn();

            // Subscribes only after the first load. An exception earlier in the try leaves no
            // subscription and no token.
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<UpdateUGCsNotProcessedMessage>(ref _notProcessedToken, OnUpdateUGCsNotProcessedMessageReceived);
        }
        catch (Exception loadException)
        {
            ManageViewModelException(loadException);
        }

        IsInitializing = false;
    }

    private void DoViewAppearing()
    {
        // Handlers are attached on every appearance. On iOS, DoViewDisappearing detaches them
        // again.
        XService.Instance.ImageGalleryClient.ResetEventSubscriptions();
        XService.Instance.ImageGalleryClient.MediasChosenFromGallery += ImageGalleryClientOnImagesChosenFromGallery;
        XService.Instance.ImageGalleryClient.PickerCanceled += ImageGalleryClient_PickerCanceled;

        // Not awaited, so a gallery selection made before this completes uses whatever
        // ContentCreationContext already holds.
        Task.Run(async () =>
        {
            ContentCreationContext = await UserService.Instance.GetCreateContentInfos(CancellationToken);
        });

        UpdateNotProcessedBtn();
    }

    private void DoViewDisappearing()
    {
        // Handlers are detached on iOS only.
        if (EltariaApp.Instance.CurrentDevice.IsIos)
        {
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnImagesChosenFromGallery;
            XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClient_PickerCanceled;
        }
    }

    private void OnUpdateUGCsNotProcessedMessageReceived(UpdateUGCsNotProcessedMessage message)
    {
        UpdateNotProcessedBtn();
    }

    private void DoViewCreated()
    {
        // Listens for indexing notifications from the view's creation until DoViewDestroy.
        _postSocIndexedDisposable = MessageBus.MessageBus.Instance.PostSocIndexedObservable.Subscribe(PostSocIndexed);
    }

    private void DoViewDestroy(bool viewFinishing = true)
    {
        if (_postSocIndexedDisposable != null)
        {
            _postSocIndexedDisposable.Dispose();
            _postSocIndexedDisposable = null;
        }

        if (_notProcessedToken != null)
        {
            // Runs only if InitializeLogic reached its subscription.
            EltariaMvxMessenger.Instance.Unsubscribe<UpdateUGCsNotProcessedMessage>(_notProcessedToken);
        }
    }

    private void PostSocIndexed(PostSocIndexedPayloadSdo message)
    {
        // Only indexing of the current user's own posts reloads the list. Execute is started
        // without being awaited.
        if (message.AuthorId == EltariaApp.Instance.CurrentUserProfile.User.Id)
        {
            RefreshCommand.Execute();
        }
    }

    public async Task LoadSearchFacets(IDictionary<string, FacetResult> facets)
    {
        // Null facets leave the current list untouched.
        if (facets == null)
        {
            return;
        }

        // The list is emptied before the search, so old items vanish during the load. With a null
        // result it stays empty and HasPosts becomes false. On an exception, HasPosts is left
        // unchanged.
        Posts = new SectionedObservableCollection<MyContentItemGroupViewModel>();

        try
        {
            _pageNumber = 1;
            IsLoading = true;
            SearchResult<MyContentPostSdo> searchResult = await SearchService.Instance.SearchPostsForMyContents(facets, 20, _pageNumber, CancellationToken);
            ShowFacetsButton = true;

            if (searchResult != null)
            {
                Posts = searchResult.Documents.Safe().Select(d => d.Document).ToList().ToMyContentItemViewModels(this);
                // Facets are rebuilt from the result while keeping the filters already selected.
                FacetsViewModel = new FacetsViewModel(this, searchResult.Facets, FacetsViewModel.SelectedFilters.Safe());
                // DoLoadNextPosts compares this total with the list size to stop paging.
                TotalResults = searchResult.TotalCount;
            }

            HasPosts = Posts.Any();
        }
        catch (Exception loadException)
        {
            ManageViewModelException(loadException);
        }
        finally
        {
            IsLoading = false;
        }
    }

    public void ToggleFacetsMenu()
    {
        FacetsMenuVisibility = !FacetsMenuVisibility;
    }

    public void EmptyGroupCallback(MyContentItemGroupViewModel group)
    {
        // Lets a section remove itself from the list once it has no items left.
        Posts.Remove(group);
    }

    public void ScheduledDateChangedCallback(Guid postId, DateTime newScheduledDate)
    {
        MyContentItemGroupViewModel oldGroup = Posts.FirstOrDefault(g => g.Posts.FirstOrDefault(p => p.Post.Id == postId) != null);
        MyContentItemViewModel oldPost = null;
        if (oldGroup != null)
        {
            oldPost = oldGroup.Posts.FirstOrDefault(p => p.Post.Id == postId);
        }

        if (oldPost == null)
        {
            return;
        }

        // Sections are matched by calendar day only, ignoring time. For example, a post in day A's
        // section rescheduled to 18:00 on day B, where B's section exists, leaves A (and A is
        // dropped if now empty). It gets the new DisplayDate, joins B, and B is re-sorted newest
        // first.
        MyContentItemGroupViewModel newGroup = Posts.FirstOrDefault(g => g.Date.Date == newScheduledDate.Date);

        if (newGroup != null)
        {
            if (newGroup.Date.Date == oldGroup.Date.Date)
            {
                // A new time on the same day only changes the time, then re-sorts that section.
                oldPost.DisplayDate = newScheduledDate;
                // The section's Posts is replaced with a sorted new collection rather than sorted
                // in place.
                oldGroup.Posts = new ObservableCollection<MyContentItemViewModel>(oldGroup.Posts.OrderByDescending(g => g.DisplayDate));
            }
            else
            {
                oldGroup.Posts.Remove(oldPost);
                if (!oldGroup.Posts.Any())
                {
                    Posts.Remove(oldGroup);
                }

                oldPost.DisplayDate = newScheduledDate;
                newGroup.Posts.Add(oldPost);
                newGroup.Posts = new ObservableCollection<MyContentItemViewModel>(newGroup.Posts.OrderByDescending(g => g.DisplayDate));
            }
        }
        else
        {
            // With no section for that day, a section keyed by the date part alone is created and
            // appended. The whole Posts collection is then rebuilt in descending date order.
            oldGroup.Posts.Remove(oldPost);
            if (!oldGroup.Posts.Any())
            {
                Posts.Remove(oldGroup);
            }

            oldPost.DisplayDate = newScheduledDate;
            newGroup = new MyContentItemGroupViewModel(newScheduledDate.Date, new List<MyContentItemViewModel> { oldPost }, this);
            Posts.Add(newGroup);
            Posts = new SectionedObservableCollection<MyContentItemGroupViewModel>(Posts.OrderByDescending(g => g.Date));
        }
    }

    private async void ImageGalleryClientOnImagesChosenFromGallery(object sender, MediasChosenFromGalleryEventArgs imageChosenFromGalleryEventArgs)
    {
        if (!_isCreatingUgc)
        {
            // The flag is set before the navigation is awaited, so events that fire during
            // navigation are ignored.
            _isCreatingUgc = true;

            // Passes the chosen media, this view model's type, the cached creation context and
            // whether the images were cut.
            await NavigationService.Instance.Navigate<WriteContentStep1ViewModel, WriteContentStep1ViewModel.Navigation>(new WriteContentStep1ViewModel.Navigation(imageChosenFromGalleryEventArgs.MediasInfos, typeof(MyContentsViewModel), ContentCreationContext, imageChosenFromGalleryEventArgs.ImagesWereCut));
        }
    }

    private void ImageGalleryClient_PickerCanceled(object sender, EventArgs e)
    {
        // The picker is reset after a cancel on iOS only.
        if (EltariaApp.Instance.CurrentDevice.IsIos)
        {
            XService.Instance.ImageGalleryClient.ResetMultiImagePicker();
        }
    }

    public void RemovePostFromList(Guid postId)
    {
        MyContentItemGroupViewModel itemGroup = Posts.FirstOrDefault(g => g.Posts.Any(p => p.Post.Id == postId));
        MyContentItemViewModel item = itemGroup?.Posts?.FirstOrDefault(p => p.Post.Id == postId);
        if (item != null)
        {
            // Raised before the removal because the position is computed from the current
            // contents.
            RaisePostRemovedFromSection(item);
            itemGroup.Posts.Remove(item);
            // HasPosts counts items across sections, so an emptied section that is still present
            // counts as empty.
            HasPosts = Posts.Any(g => g.Posts.Any());
            if (!itemGroup.Posts.Any())
            {
                Posts.Remove(itemGroup);
            }

            // Notifies bindings to Posts after the sections have changed.
            RaisePropertyChanged(() => Posts);
        }
    }

    private void RaisePostRemovedFromSection(MyContentItemViewModel item)
    {
        // start accumulates the Count of each earlier section. For example, with sections of Count
        // 3 and 4 and the item at position 1 of the second section, index = 3 + 1 + 1 = 5.
        int start = 0;
        foreach (MyContentItemGroupViewModel group in Posts.Safe())
        {
            int count = group.Count;
            // Items are matched by Post.Id, not by reference.
            if (group.Posts.Contains(item, new GenericComparer<MyContentItemViewModel>(p => new { p.Post.Id })))
            {
                int index = start + group.Posts.Safe().ToList().FindIndex(p => p.Post.Id == item.Post.Id) + 1;

                Posts.RaiseItemRemoved(index, item);
            }

            start += count;
        }
    }
}
