/*
 * Shows one external comment with its replies on a screen of its own. It loads and pages those
 * replies, adds new ones with or without an attached media item, and reports on close whether
 * anything changed. Navigation carries the post, channel and parent comment into PrepareImpl, and
 * InitializeLogic reads Nav, so PrepareImpl has to run first. GetSubComment rebuilds SubComments
 * with the parent comment at index 0 and the replies after it, and both the paging check and the
 * insert position depend on that slot. _totalCommentsCount and _currentPagingItemInfo are shared
 * by the first-page load, later page loads and replies added locally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.WebAPI.ApiRequests.ExternalComments;
using Eltaria.DataObject.WebAPI.ApiResponses.ExternalComments;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.Services.ExternalComment;
using Eltaria.Mobile.Core.Services.Navigation;
using static Eltaria.Mobile.Core.Services.Navigation.NavigationResults;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Share.ExternalComment
{
    public class ExternalCommentDetailsViewModel : ExternalCommentBaseViewModel<ExternalCommentDetailsViewModel.Navigation, BoolResult>
    {
        private ExternalCommentItemViewModel _parentComment;
        private MvxObservableCollection<ExternalCommentItemViewModel> _subComments;
        /// <summary>
        /// Total reply count from the last page-1 response, raised by one for each reply added
        /// here; DoLoadNextComments compares it with SubComments.Count - 1 to decide when to stop
        /// paging.
        /// </summary>
        private int _totalCommentsCount;
        private PagingItemSdo _currentPagingItemInfo;
        /// <summary>
        /// Starts true, so HasComments reports true while the first load runs; InitializeLogic
        /// clears it only after that load.
        /// </summary>
        private bool _isInitializing = true;
        /// <summary>
        /// Set after a successful create or delete and never reset; Close hands it back as the
        /// BoolResult.
        /// </summary>
        private bool _hasChanges = false;

        #region Commands

        /// <summary>
        /// Each read of these properties builds a new command instance around the private handler.
        /// </summary>
        public IMvxAsyncCommand<string> CreateSubCommentCommand => new MvxAsyncCommand<string>(CreateSubComment);
        public IMvxAsyncCommand DeleteSubCommentCommand => new MvxAsyncCommand(DeleteSubComment);
        public IMvxAsyncCommand LoadNextCommand => new MvxAsyncCommand(DoLoadNextComments);
        public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefresh);

        #endregion

        #region Properties

        public string TitleView => EmbeddedResources.Share.TxtExternalCommentTitleView;
        public string NoCommentsLabel => EmbeddedResources.Share.TxtExternalCommentsNoSubcomments;
        /// <summary>
        /// True throughout initialization whatever the collection holds; after that it counts every
        /// row in SubComments, the parent row included.
        /// </summary>
        public bool HasComments => (SubComments.Safe()?.Count > 0) || _isInitializing;

        public ExternalCommentItemViewModel ParentExtComment
        {
            get { return _parentComment; }
            set { SetProperty(ref _parentComment, value); }
        }

        public MvxObservableCollection<ExternalCommentItemViewModel> SubComments
        {
            get { return _subComments; }
            set { SetProperty(ref _subComments, value); }
        }

        public Navigation Nav { get; set; }

        #endregion

        #region Implementation

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        /// <summary>
        /// On iOS, events are registered on each appearance and unregistered on each disappearance;
        /// on Android they are registered once, in InitializeLogic.
        /// </summary>
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            this.IsBottomNavigationVisible(false);
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                RegisterEvents();
            }
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            if (EltariaApp.Instance.CurrentDevice.IsIos &&
                EltariaApp.Instance.CurrentDevice.IsIos)
            {
                UnregisterEvents();
            }
        }

        /// <summary>
        /// Nav is stored here so InitializeLogic and every request built later can read the post,
        /// channel and parent comment.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        public class Navigation
        {
            private Navigation()
            {
            }

            public Navigation(Guid postId, Guid? channelId, ExternalCommentItemViewModel externalCommentItemViewModel)
            {
                PostId = postId;
                // A null channel id becomes Guid.Empty, so requests built from Nav always carry a
                // value.
                ChannelId = channelId != null ? channelId.Value : Guid.Empty;
                ParentExtComment = externalCommentItemViewModel;
            }

            public Guid PostId { get; set; }

            public Guid ChannelId { get; set; }

            public ExternalCommentItemViewModel ParentExtComment { get; set; }
        }

        #endregion

        /// <summary>
        /// Order matters here: ParentExtComment must be copied from Nav before GetSubComment reads
        /// it, and _isInitializing is cleared only after the load, so re-raising HasComments
        /// reflects the loaded rows.
        /// </summary>
        private async Task InitializeLogic()
        {
            SelectedMedias = new MvxObservableCollection<UploadImageViewModel>();

            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                RegisterEvents();
            }

            ParentExtComment = Nav.ParentExtComment;
            await GetSubComment(true);
            _isInitializing = false;
            await RaisePropertyChanged(() => HasComments);
        }

        /// <summary>
        /// Replaces SubComments with a fresh collection seeded with the parent row, then appends
        /// page 1 of replies and stores the paging info and total. On failure ErrorLabel gets the
        /// server message if there is one, otherwise a text looked up from the response code.
        /// </summary>
        private async Task GetSubComment(bool forceRefresh = false)
        {
            IsLoading = IsBusy = true;
            try
            {
                var items = new MvxObservableCollection<ExternalCommentItemViewModel>() { ParentExtComment };
                SubComments = items;
                var resp = await ExternalCommentService.Instance.GetListPostExternalSubComments(Nav.PostId, ParentExtComment, 1, CancellationToken, forceRefresh);

                if (resp.Success)
                {
                    ErrorLabel = string.Empty;
                    _currentPagingItemInfo = resp.PagingInfos;
                    _totalCommentsCount = _currentPagingItemInfo.Total;
                    // ToViewModels tags each reply with the parent comment's id.
                    var comments = new MvxObservableCollection<ExternalCommentItemViewModel>(resp.Comments.ToViewModels(ParentExtComment.Id).ToList());
                    SubComments.AddRange(comments);
                    await RaisePropertyChanged(() => SubComments);
                    ShouldShowImageBtn = resp.CanAddImageOnSubComment;
                }
                else if (!string.IsNullOrEmpty(resp.Message))
                {
                    ErrorLabel = resp.Message;
                }
                else
                {
                    ErrorLabel = ToastMessageHelper.GetStringMessage(resp.Code);
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }

            // Reached after both success and a caught exception, so the busy flags are always
            // cleared.
            IsLoading = IsBusy = false;
        }

        private async Task CreateSubComment(string comment)
        {
            try
            {
                // The method returns early only when the text is empty and no media is selected;
                // text alone, media alone or both go ahead.
                if (comment.IsNullOrEmpty())
                {
                    if (SelectedMedias == default(MvxObservableCollection<UploadImageViewModel>?)
                        || !SelectedMedias.Any())
                    {
                        return;
                    }
                }

                if (SubComments == null)
                {
                    SubComments = new MvxObservableCollection<ExternalCommentItemViewModel>();
                }

                IsLoading = IsBusy = true;

                var req = new AddSubCommentRequest()
                {
                    PotId = Nav.PostId,
                    ChannelId = Nav.ChannelId,
                    Comment = comment,
                    Context = TrackingService.Instance.ActionContext,
                    CommentId = ParentExtComment.Id,
                    CommentKey = ParentExtComment.Key,
                    Mentions = new List<DataObject.SocialNetwork.User.SocialNetworkUserSdo>()
                };

                // Without media the request is sent as is. With media, CreateCommentWithMedias
                // runs first: an empty result aborts, and a non-empty one is attached as
                // MediaShort.
                if (SelectedMedias == default(MvxObservableCollection<UploadImageViewModel>?) ||
                 !SelectedMedias.Any())
                {
                    var response = await ExternalCommentService.Instance.CreatePostExternalSubComments(Nav.PostId, ParentExtComment.Id, req);
                    HandleResultResponse(response);
                }
                else
                {
                    var result = await CreateCommentWithMedias();

                    if (string.IsNullOrEmpty(result))
                    {
                        IsLoading = IsBusy = false;
                        return;
                    }

                    req.MediaShort = result;
                    await ContinueUploadProcess(req, SelectedMedias.FirstOrDefault());
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
                IsLoading = IsBusy = false;
            }

            IsLoading = IsBusy = false;
        }

        private async Task ContinueUploadProcess(AddSubCommentRequest req, UploadImageViewModel? selectedMedia = null)
        {
            // On Android a garbage collection is forced before sending.
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                GC.Collect();
            }

            // The first selected media is passed on so that ManageError receives it if the request
            // fails.
            HandleResultResponse(await ExternalCommentService.Instance
                .CreatePostExternalSubComments(Nav.PostId, ParentExtComment.Id, req), selectedMedia);
        }

        /// <summary>
        /// On success the new reply goes in at index 1, just below the parent row, and at the front
        /// of the parent's own SubComments. The parent's first-level count and _totalCommentsCount
        /// each grow by one, which keeps the paging check aligned: with a total of 10 and 11 rows,
        /// a new reply gives 11 and 12, and 12 - 1 &gt;= 11 still stops paging.
        /// </summary>
        public async void HandleResultResponse(CreateExternalCommentResponseSdo? response, UploadImageViewModel? selectedMedia = null)
        {
            if (response == null || !response.Success)
            {
                ManageError(response, selectedMedia);
            }
            else
            {
                if (SubComments != null)
                {
                    ErrorLabel = string.Empty;
                    var extActorViewModel = response.Comment.ToViewModel(ParentExtComment.Id);

                    // Update the Comments pages
                    SubComments.Insert(1, extActorViewModel);

                    Nav.ParentExtComment.SubComments.Insert(0, extActorViewModel);

                    Nav.ParentExtComment.TotalFirstLevelSubComments++;
                    _totalCommentsCount++;

                    _hasChanges = true;
                    await RaisePropertyChanged(() => SubComments);
                    RaisePropertyChanged(() => HasComments);
                    // Clears the selection so the next reply starts without media.
                    SelectedMedias = new MvxObservableCollection<UploadImageViewModel>();
                }
            }

            IsLoading = IsBusy = false;
        }

        /// <summary>
        /// Builds the delete from ParentExtComment: its SubCommentsParentId as the comment id, and
        /// its own Id and Key as the sub-comment. Success only sets _hasChanges and leaves
        /// SubComments unchanged.
        /// </summary>
        private async Task DeleteSubComment()
        {
            try
            {
                var req = new DeleteSubCommentRequest()
                {
                    PotId = Nav.PostId,
                    CommentId = ParentExtComment.SubCommentsParentId,
                    SubCommentId = ParentExtComment.Id,
                    SubCommentKey = ParentExtComment.Key,
                };

                var response = await ExternalCommentService.Instance.DeletePostExternalSubComments(Nav.PostId, ParentExtComment.SubCommentsParentId, req);

                if (response.Success)
                {
                    _hasChanges = true;
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private async Task DoLoadNextComments()
        {
            // The parent row at index 0 is not counted. _totalCommentsCount is set by a page-1
            // load and grows with each reply added on this screen.
            if (IsLoadingNext ||
                SubComments.Safe().Count - 1 >= _totalCommentsCount)
            {
                // No more data, leave
                return;
            }

            // IsLoadingNext blocks overlapping loads and is reset in finally. For example, with a
            // total of 25 and 21 rows, 21 - 1 = 20 < 25, so another page is requested.
            IsLoadingNext = true;

            try
            {
                // NextPage is used when paging info exists, otherwise page 1; a value of 0 or
                // below skips the request. _totalCommentsCount is not touched here.
                var pageIndex = _currentPagingItemInfo != null ? _currentPagingItemInfo.NextPage : 1;

                if (pageIndex > 0)
                {
                    var resp = await ExternalCommentService.Instance.GetListPostExternalSubComments(Nav.PostId, ParentExtComment, pageIndex, CancellationToken);

                    if (resp.Success)
                    {
                        _currentPagingItemInfo = resp.PagingInfos;

                        var comments = new MvxObservableCollection<ExternalCommentItemViewModel>(resp.Comments.ToViewModels(ParentExtComment.Id).ToList());
                        SubComments.AddRange(comments);
                    }
                }

                return;
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                IsLoadingNext = false;
            }
        }

        private Task DoRefresh()
        {
            // Nothing happens while offline.
            if (!ResilienceService.Instance.IsConnected)
            {
                return Task.CompletedTask;
            }

            try
            {
                // The catch only sees exceptions thrown before GetSubComment returns its task;
                // GetSubComment handles exceptions inside its own body.
                return GetSubComment(forceRefresh: true);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
                return Task.CompletedTask;
            }
        }

        /// <summary>
        /// Returns _hasChanges to the calling screen as the navigation result.
        /// </summary>
        public override async Task Close()
        {
            await NavigationService.Instance.Close(this, new BoolResult(_hasChanges));
        }
    }
}
