/*
 * Shows admin moderation of posts waiting for validation. Posts come from the admin post search in
 * pages of 20 and sit in date-keyed groups inside a sectioned collection. Initialize loads the
 * first page and can open a deep-linked post. The next-page command appends later pages, merging
 * posts into groups with a matching Date. Opening a post's detail, quick refuse, quick validate
 * and DeletePostFromAdminList messages (received only while the view is visible) all remove posts
 * through RemovePostFromList. The current page number, PostGroups, TotalCount and the loading
 * flags are shared state between these paths.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Core;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using MvvmCross.Plugin.Messenger;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Ugc;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResults.Search;
using Eltaria.Common.Conversion;
using Eltaria.DataObject.Post;
using Eltaria.Search.Models.Search;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Utils.SectionedList;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Admin;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.ViewModels.Admin;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminDetail;
using Eltaria.Mobile.Core.ViewModels.AdminDetailViewers;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.AdminContent;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Search;
using Eltaria.Mobile.Core.Services.Ugc;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Admin.AdminContent
{
    public class AdminContentViewModel : BaseViewModel<AdminContentViewModel.Navigation>, IUgcAdminViewModel
    {
        #region Fields

        /// <summary>
        /// Replaced as a whole by LoadData; paging, removal and group deletion change it in place.
        /// </summary>
        private SectionedObservableCollection<AdminContentItemGroupViewModel> _postGroups;
        /// <summary>
        /// Server-side total for the whole search; DoLoadNextPage stops requesting pages once the
        /// loaded posts add up to it.
        /// </summary>
        private long _totalCount;
        private long _postCount;
        private bool _postsAreLoading;
        private bool _isDoingValidation;
        private bool _nextPageIsLoading;
        private bool _thereAreNoPosts;
        private bool _noMorePosts;
        private PostPublicationInfosSdo _updatedPublicationInfos;
        /// <summary>
        /// One-based number of the last page loaded. LoadData resets it to 1, and it only advances
        /// after a next page comes back non-empty.
        /// </summary>
        private int _pageNumber;

        /// <summary>
        /// Passed by ref so subscribing stores the token and unsubscribing can clear it; it is held
        /// only between appear and disappear.
        /// </summary>
        private MvxSubscriptionToken _refreshListToken;

        #endregion

        #region Navigation/lifecycle methods

        public Navigation Nav { get; set; }

        /// <summary>
        /// Stored so LoadData can look for PostIdToOpen once the first page has loaded.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        public override void ViewAppeared()
        {
            DoViewAppeared();
            this.IsBottomNavigationVisible(true);
        }

        public override void ViewDisappeared()
        {
            DoViewDisappeared();
            base.ViewDisappeared();
        }

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        #endregion

        #region Properties

        public IMvxAsyncCommand<string> RefuseCommand { get; }
        public IMvxAsyncCommand<Dictionary<string, IEnumerable<Guid>>> ValidateCommand { get; }

        /// <summary>
        /// A new command instance is built on every get, so re-entry is not blocked by the command;
        /// DoLoadNextPage guards it with NextPageIsLoading.
        /// </summary>
        public IMvxAsyncCommand LoadNextPageCommand
        {
            get { return new MvxAsyncCommand(DoLoadNextPage); }
        }

        public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefresh);

        public IMvxAsyncCommand<AdminContentPostViewModel> ShowPostCommand => new MvxAsyncCommand<AdminContentPostViewModel>(DoShowPost);

        public IMvxAsyncCommand<RefuseUgcRequest> RefuseRequestCommand => new MvxAsyncCommand<RefuseUgcRequest>(DoQuickRefuse);

        public IMvxAsyncCommand<ValidateUgcRequest> ValidateRequestCommand => new MvxAsyncCommand<ValidateUgcRequest>(QuickValidate);

        public string ContentWaitingForValidationLabel => EmbeddedResources.Admin.TxtAdminContentWaitingForValidationLabel;

        public string ContentCreatedByLabel => EmbeddedResources.Admin.TxtAdminContentCreatedByLabel;

        public string NoPostsLabelText => EmbeddedResources.Admin.TxtAdminContentNoPostsLabel;

        public string RefuseContentButtonText => EmbeddedResources.Admin.TxtAdminContentRefuseButton;

        public string PublishContentButtonText => EmbeddedResources.Admin.TxtAdminContentPublishButton;

        public IEnumerable<Guid> PostChannelIds { get; }

        public IEnumerable<Guid> PostCategoryIds { get; }

        public SectionedObservableCollection<AdminContentItemGroupViewModel> PostGroups
        {
            get { return _postGroups; }
            // ThereAreNoPosts is recomputed from the number of groups here, not from the posts
            // inside them.
            set
            {
                SetProperty(ref _postGroups, value);
                ThereAreNoPosts = !PostGroups.Any();
            }
        }

        public long TotalCount
        {
            get { return _totalCount; }
            set { SetProperty(ref _totalCount, value); }
        }

        public long PostCount
        {
            get { return _postCount; }
            set { SetProperty(ref _postCount, value); }
        }

        public bool PostsAreLoading
        {
            get { return _postsAreLoading; }
            set { SetProperty(ref _postsAreLoading, value); }
        }

        public bool IsDoingValidation
        {
            get { return _isDoingValidation; }
            set { SetProperty(ref _isDoingValidation, value); }
        }

        public bool NextPageIsLoading
        {
            get { return _nextPageIsLoading; }
            set { SetProperty(ref _nextPageIsLoading, value); }
        }

        public bool ThereAreNoPosts
        {
            get => _thereAreNoPosts;
            set => SetProperty(ref _thereAreNoPosts, value);
        }

        public bool NoMorePosts
        {
            get => _noMorePosts;
            set => SetProperty(ref _noMorePosts, value);
        }

        public PostPublicationInfosSdo UpdatedPublicationInfos
        {
            get { return _updatedPublicationInfos; }
            set { SetProperty(ref _updatedPublicationInfos, value); }
        }

        #endregion

        #region Methods

        private Task InitializeLogic()
        {
            return LoadData();
        }

        private void DoViewAppeared()
        {
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<DeletePostFromAdminList>(ref _refreshListToken, DoRefreshList);
            this.IsBottomNavigationVisible(true);
        }

        private void DoViewDisappeared()
        {
            EltariaMvxMessenger.Instance.Unsubscribe<DeletePostFromAdminList>(ref _refreshListToken);
            base.ViewDisappeared();
        }

        /// <summary>
        /// Loads page 1 from scratch and replaces PostGroups, so it serves both the first load and
        /// pull-to-refresh. The finally block clears both loading flags whether the search succeeds
        /// or throws.
        /// </summary>
        private async Task LoadData()
        {
            try
            {
                _pageNumber = 1;
                PostsAreLoading = true;
                IsLoading = true;
                // Fetches 20 posts of page 1 with no cancellation, so the call always runs to
                // completion.
                SearchResult<EltariaPostSdo> result = await SearchService.Instance.SearchPostsForAdmin(20, _pageNumber, System.Threading.CancellationToken.None);
                PostsAreLoading = false;
                IsLoading = false;

                TotalCount = result.TotalCount;

                var modelList = result.Documents.Safe().Select(d => d.Document).ToList();

                PostGroups =
                    new SectionedObservableCollection<AdminContentItemGroupViewModel>(modelList.ToModerationPostGroupViewModels(this));

                PostCount = modelList.Count;

                ThereAreNoPosts = !modelList.Any();

                VideoPlayerParams = SetVideoPlayerParams();

                // Deep link post to open
                if (Nav != null && Nav.PostIdToOpen != Guid.Empty)
                {
                    var itemGroup = PostGroups?.FirstOrDefault(g => g.Posts.Any(p => p.Post.Id == Nav.PostIdToOpen));
                    var post = itemGroup?.Posts?.FirstOrDefault(p => p.Post.Id == Nav.PostIdToOpen);
                    if (post != null)
                    {
                        await DoShowPost(post);
                    }
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                PostsAreLoading = false;
                IsLoading = false;
            }
        }

        /// <summary>
        /// Builds a flat index for the list view by adding the Count of each preceding group, the
        /// post's position inside its group, and 1. For example, if the first group has Count 3 and
        /// the item is at position 1 of the second group, the index is 3 + 1 + 1 = 5. It must run
        /// before the post is removed, because it reads the post's current position.
        /// </summary>
        private void RaisePostRemovedFromSection(AdminContentPostViewModel item)
        {
            var currentTotal = 0;
            foreach (var group in PostGroups.Safe())
            {
                var groupPostCount = group.Count;
                // Matches on Post.Id rather than on the view model reference, so a different
                // instance of the same post still counts.
                if (group.Posts.Contains(item, new GenericComparer<AdminContentPostViewModel>(p => new { p.Post.Id })))
                {
                    var index = currentTotal + group.Posts.Safe().ToList().FindIndex(p => p.Post.Id == item.Post.Id) + 1;
                    PostGroups.RaiseItemRemoved(index, item);
                }

                currentTotal += groupPostCount;
            }
        }

        private void DoRefreshList(DeletePostFromAdminList message)
        {
            RemovePostFromList(message.PostId);
        }

        /// <summary>
        /// Shared removal path for messenger notices, detail results and quick actions. An id not
        /// found in any group leaves everything unchanged.
        /// </summary>
        public void RemovePostFromList(Guid postId)
        {
            AdminContentItemGroupViewModel? itemGroup = PostGroups.FirstOrDefault(g => g.Posts.Any(p => p.Post.Id == postId));
            AdminContentPostViewModel? postForDeletion = itemGroup?.Posts?.FirstOrDefault(p => p.Post.Id == postId);
            if (postForDeletion != null)
            {
                // To have a silky smooth animating listview on iOS, we need to raise the ItemRemoved manually (because we need to take into account the group headers)
                RaisePostRemovedFromSection(postForDeletion);

                //Remove items from list and update UI
                itemGroup.Posts.Remove(postForDeletion);
                // Checked against the posts, not the groups, and computed before an emptied group
                // is dropped.
                ThereAreNoPosts = !PostGroups.Any(g => g.Posts.Any());

                // remove the entire group if no more items
                if (!itemGroup.Posts.Any())
                {
                    // A group whose last post was removed is deleted so no empty header stays in
                    // the list.
                    PostGroups.Remove(itemGroup);
                }

                // Raise PostGroups
                RaisePropertyChanged(() => PostGroups);
            }
        }

        /// <summary>
        /// Does nothing while offline. Otherwise it clears NoMorePosts so paging can resume after
        /// the reload, and holds IsBusy for the whole reload.
        /// </summary>
        private async Task DoRefresh()
        {
            if (!ResilienceService.Instance.IsConnected)
            {
                return;
            }

            NoMorePosts = false;
            IsBusy = true;
            await LoadData();

            IsBusy = false;
        }

        /// <summary>
        /// Appends the next page of 20 to the existing groups and does nothing while offline.
        /// </summary>
        private async Task DoLoadNextPage()
        {
            if (!ResilienceService.Instance.IsConnected)
            {
                return;
            }

            try
            {
                // Skips the fetch when nothing has loaded yet, a page is already in flight, every
                // post counted in TotalCount is loaded, or an earlier page came back empty.
                if (PostGroups == null
                    || NextPageIsLoading
                    || PostGroups.Sum(g => g.PostCount) == TotalCount
                    || NoMorePosts)
                {
                    return;
                }

                ThereAreNoPosts = false;
                // The page number is kept in a local until results arrive, so an empty or failed
                // fetch leaves _pageNumber pointing at the last good page.
                var nextPageNumber = _pageNumber + 1;
                PostsAreLoading = true;
                NextPageIsLoading = true;

                SearchResult<EltariaPostSdo> result = await SearchService.Instance.SearchPostsForAdmin(20, nextPageNumber, System.Threading.CancellationToken.None);
                PostsAreLoading = false;
                NextPageIsLoading = false;

                // An empty or null page marks the end of the list. Only DoRefresh clears that
                // mark.
                if (result == null || !result.Documents.Safe().Any())
                {
                    NoMorePosts = true;
                    return;
                }

                NoMorePosts = false;
                _pageNumber = nextPageNumber;
                if (result?.Documents != null)
                {
                    var newPostGroups = result.Documents.Safe().Select(d => d.Document).ToList()
                        .ToModerationPostGroupViewModels(this);
                    foreach (var group in newPostGroups)
                    {
                        // Posts whose Date matches a group already shown (a date split across a
                        // page boundary) go into that group instead of creating a second header
                        // for the same date.
                        var existingGroup = PostGroups.FirstOrDefault(g => g.Date == group.Date);

                        if (existingGroup != null)
                        {
                            // Add item to the existing group
                            foreach (var post in group.Posts)
                            {
                                existingGroup.Posts.Add(post);
                            }
                        }
                        else
                        {
                            // Add a new group
                            PostGroups.Add(group);
                        }
                    }
                }

                // Raise PostGroups
                await RaisePropertyChanged(() => PostGroups);

                // Get total number of posts in each group
                PostCount = PostGroups
                    .Sum(group => group.PostCount);

                ThereAreNoPosts = PostCount == 0;
            }
            catch (Exception ex)
            {
                // The finally block does not reset NextPageIsLoading, so it is cleared here when
                // the search throws; otherwise later pages would stay blocked.
                NextPageIsLoading = false;
                ManageViewModelException(ex);
            }
            finally
            {
                PostsAreLoading = false;
                IsLoading = false;
            }
        }

        /// <summary>
        /// A null argument is ignored. The detail screen reports busy state back through the
        /// callback. The post leaves the list only when the result state is Published or Refused;
        /// any other result keeps it.
        /// </summary>
        private async Task DoShowPost(AdminContentPostViewModel postViewModel)
        {
            if (postViewModel == null)
            {
                return;
            }

            try
            {
                AdminContentActionResult actionResult = await AdminDetailService.Instance.ShowDetailAsync(AdminDetailNavigation.Create(postViewModel.Post), isBusy => { IsBusy = isBusy; }, false);
                if (actionResult?.State == AdminContentActionState.Published || actionResult?.State == AdminContentActionState.Refused)
                {
                    RemovePostFromList(actionResult.PostId);
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// The post is removed from the list before the service call and is not put back if the
        /// call returns false or throws. Only a true result shows the confirmation toast.
        /// </summary>
        private async Task DoQuickRefuse(RefuseUgcRequest request)
        {
            try
            {
                RemovePostFromList(request.PostId);
                var wasRefused = await UgcService.Instance.RefuseUgcAsync(request);
                if (wasRefused)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, EmbeddedResources.Admin.TxtRefusedConfirmationLabel, length:MvxMsgToast.ToastLength.Long);
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// IsDoingValidation stays true from before the removal until the service call finishes or
        /// fails.
        /// </summary>
        private async Task QuickValidate(ValidateUgcRequest request)
        {
            IsDoingValidation = true;
            try
            {
                RemovePostFromList(request.PostId);
                // Any publication infos already on the request are replaced with
                // UpdatedPublicationInfos, which may be null if nothing set it.
                request.PublicationInfos = UpdatedPublicationInfos;
                var wasValidated = await UgcService.Instance.ValidateUgcAsync(request);
                if (wasValidated)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, EmbeddedResources.Admin.TxtPublishConfirmationLabel, length: MvxMsgToast.ToastLength.Long);
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                IsDoingValidation = false;
            }
        }

        #endregion

        /// <summary>
        /// Navigation parameter; Guid.Empty in PostIdToOpen means no post is opened after loading.
        /// </summary>
        public class Navigation
        {
            public Guid PostIdToOpen { get; set; }

            public Navigation(Guid postId)
            {
                PostIdToOpen = postId;
            }
        }
    }
}
