/*
 * Shows the comments that a shared post received on the social network, one page at a time.
 * Initialize loads the first page. Scrolling loads the following pages while fewer comments are
 * held than the server's total. Refresh, or coming back from a comment's replies with changes,
 * reloads page 1. A new comment, optionally with one uploaded image, is inserted at the top.
 * Deleting works only for the user's own comments. Event registration differs by platform: Android
 * registers once at initialization, while iOS registers on each appearance and unregisters on each
 * disappearance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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

namespace Eltaria.Mobile.Core.ViewModels.Share.ExternalComment
{
    /// <summary>
    /// The comments a shared post received on the social network, paged, with writing, deleting
    /// and opening a comment's replies.
    /// </summary>
    public class ExternalCommentsViewModel : ExternalCommentBaseViewModel<ExternalCommentsViewModel.Navigation>
    {
        /// <summary>
        /// Null until the first successful load.
        /// </summary>
        private MvxObservableCollection<ExternalCommentItemViewModel> _comments;
        /// <summary>
        /// The server's total, taken from the first page's paging info and then adjusted by local
        /// adds and deletes. Paging stops once the list holds this many comments.
        /// </summary>
        private int _totalCommentsCount;
        /// <summary>
        /// Paging info from the last page loaded; its NextPage decides which page comes next.
        /// </summary>
        private PagingItemSdo _currentPagingItemInfo;
        /// <summary>
        /// Keeps HasComments true until the first load has finished.
        /// </summary>
        private bool _isInitializing = true;

        #region Commands

        public IMvxAsyncCommand<string> CreateCommentCommand => new MvxAsyncCommand<string>(CreateComment);
        public IMvxAsyncCommand<ExternalCommentItemViewModel> DeleteCommentCommand => new MvxAsyncCommand<ExternalCommentItemViewModel>(DeleteComment);
        public IMvxAsyncCommand<ExternalCommentItemViewModel> NavigateToDetailsCommentCommand => new MvxAsyncCommand<ExternalCommentItemViewModel>(NavigateToDetails);
        public IMvxAsyncCommand LoadNextCommand => new MvxAsyncCommand(DoLoadNextComments);
        public IMvxAsyncCommand RefreshCommand => new MvxAsyncCommand(DoRefresh);

        #endregion

        #region Properties

        public string TitleView => EmbeddedResources.Share.TxtExternalCommentTitleView;
        public string NoCommentsLabel => EmbeddedResources.Share.TxtExternalCommentsNoComments;

        /// <summary>
        /// True until the first load ends, so the "no comments" label does not show before data.
        /// </summary>
        public bool HasComments => (Comments.Safe()?.Count > 0) || _isInitializing;

        public MvxObservableCollection<ExternalCommentItemViewModel> Comments
        {
            get { return _comments; }
            set { SetProperty(ref _comments, value); }
        }

        public Navigation Nav { get; set; }

        #endregion

        #region Implementation

        public override Task Initialize()
        {
            return InitializeLogic();
        }

        /// <summary>
        /// On iOS, events are registered on every appearance and released on every disappearance,
        /// so they are never registered twice.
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
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                UnregisterEvents();
            }
        }

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        public class Navigation
        {
            public Navigation(Guid postId, Guid? channelId)
            {
                PostId = postId;
                // A missing channel is sent as Guid.Empty.
                ChannelId = channelId ?? Guid.Empty;
            }

            public Guid PostId { get; set; }

            public Guid ChannelId { get; set; }
        }

        #endregion

        /// <summary>
        /// SelectedMedias starts empty. Android registers events here, once. _isInitializing is
        /// cleared after the first load even if that load failed, so the "no comments" label can
        /// then show.
        /// </summary>
        private async Task InitializeLogic()
        {
            SelectedMedias = new MvxObservableCollection<UploadImageViewModel>();

            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                RegisterEvents();
            }

            await GetComments();
            _isInitializing = false;
            await RaisePropertyChanged(() => HasComments);
        }

        /// <summary>
        /// Loads page 1 again.
        /// </summary>
        private async Task GetComments(bool forceRefresh = false)
        {
            IsLoading = IsBusy = true;
            try
            {
                var resp = await ExternalCommentService.Instance.GetListPostExternalComments(Nav.PostId, CancellationToken, 1, forceRefresh);

                if (resp != null && resp.Success)
                {
                    ErrorLabel = string.Empty;
                    _currentPagingItemInfo = resp.PagingInfos;
                    _totalCommentsCount = _currentPagingItemInfo?.Total ?? 0;
                    Comments = new MvxObservableCollection<ExternalCommentItemViewModel>(resp.Comments.Safe().ToList().ToViewModels());
                    ShouldShowImageBtn = resp.CanAddImageOnTopComment;
                }
                else if (!string.IsNullOrEmpty(resp?.Message))
                {
                    ErrorLabel = resp.Message;
                }
                else if (resp != null)
                {
                    ErrorLabel = ToastMessageHelper.GetStringMessage(resp.Code);
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }

            // Exceptions are caught above, so the loading flags are always reset here.
            IsLoading = IsBusy = false;
            await RaisePropertyChanged(() => HasComments);
        }

        private async Task CreateComment(string comment)
        {
            try
            {
                // Empty text is sent only with an image.
                if (comment.IsNullOrEmpty() && (SelectedMedias == null || !SelectedMedias.Any()))
                {
                    return;
                }

                // IsLoading and IsBusy are both set by the chained assignment.
                IsLoading = IsBusy = true;

                var req = new AddPostCommentRequest()
                {
                    PotId = Nav.PostId,
                    ChannelId = Nav.ChannelId,
                    Comment = comment,
                    Context = TrackingService.Instance.ActionContext,
                    Mentions = new List<DataObject.SocialNetwork.User.SocialNetworkUserSdo>()
                };

                // Only the first selected image is kept, so a refused comment can restore it.
                UploadImageViewModel selectedMedia = null;
                if (SelectedMedias != null && SelectedMedias.Any())
                {
                    selectedMedia = SelectedMedias.FirstOrDefault();
                    // The image is uploaded before the comment is sent. An empty result stops
                    // without sending, and the finally block still resets the busy flags.
                    var mediaShort = await CreateCommentWithMedias();
                    if (string.IsNullOrEmpty(mediaShort))
                    {
                        return;
                    }

                    req.MediaShort = mediaShort;
                }

                // The request carries the post, the channel, the text, the tracking context and an
                // empty mention list, plus the uploaded image if there is one.
                HandleResultResponse(await ExternalCommentService.Instance.CreatePostExternalComments(Nav.PostId, req), selectedMedia);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                IsLoading = IsBusy = false;
            }
        }

        /// <summary>
        /// A new comment goes first in the list; a refused one shows its error and keeps its image.
        /// </summary>
        private void HandleResultResponse(CreateExternalCommentResponseSdo response, UploadImageViewModel selectedMedia)
        {
            // A null response changes nothing. A refused one passes to ManageError together with
            // the image.
            if (response == null || !response.Success)
            {
                if (response != null)
                {
                    ManageError(response, selectedMedia);
                }
                return;
            }

            ErrorLabel = string.Empty;
            Comments ??= new MvxObservableCollection<ExternalCommentItemViewModel>();
            Comments.Insert(0, response.Comment.ToViewModel());
            // For example, a total of 12 becomes 13. This keeps paging from asking for a page the
            // new comment has shifted past.
            _totalCommentsCount++;
            // The image picker is emptied only after a successful post.
            SelectedMedias = new MvxObservableCollection<UploadImageViewModel>();
            RaisePropertyChanged(() => HasComments);
        }

        private async Task DeleteComment(ExternalCommentItemViewModel comment)
        {
            // Only the comment's author can delete it; other comments return without a request.
            if (comment == null || !comment.IsAuthor)
            {
                return;
            }

            try
            {
                var response = await ExternalCommentService.Instance.DeletePostExternalComments(Nav.PostId, new DeletePostCommentRequest
                {
                    PotId = Nav.PostId,
                    CommentId = comment.Id,
                    CommentKey = comment.Key,
                });

                // The list and the total change only when the server confirms. A failed delete
                // leaves the list unchanged.
                if (response != null && response.Success)
                {
                    Comments?.Remove(comment);
                    _totalCommentsCount--;
                    await RaisePropertyChanged(() => HasComments);
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        /// <summary>
        /// The replies screen reports whether replies changed; the list is then reloaded.
        /// </summary>
        private async Task NavigateToDetails(ExternalCommentItemViewModel comment)
        {
            if (comment == null)
            {
                return;
            }

            var result = await NavigationService.Instance.Navigate<ExternalCommentDetailsViewModel, ExternalCommentDetailsViewModel.Navigation, BoolResult>(
                new ExternalCommentDetailsViewModel.Navigation(Nav.PostId, Nav.ChannelId, comment));

            if (result?.Value == true)
            {
                await GetComments(forceRefresh: true);
            }
        }

        private async Task DoLoadNextComments()
        {
            // Skips when a page is already loading, or when every comment is already held. For
            // example, 20 comments held with a total of 20 makes no request.
            if (IsLoadingNext || Comments.Safe().Count >= _totalCommentsCount)
            {
                return;
            }

            IsLoadingNext = true;

            try
            {
                // Without paging info the first page is requested. A NextPage of 0 or less means
                // no further page, so nothing is fetched.
                var pageIndex = _currentPagingItemInfo != null ? _currentPagingItemInfo.NextPage : 1;

                if (pageIndex > 0)
                {
                    var resp = await ExternalCommentService.Instance.GetListPostExternalComments(Nav.PostId, CancellationToken, pageIndex);

                    if (resp != null && resp.Success)
                    {
                        _currentPagingItemInfo = resp.PagingInfos;
                        // Each new page is appended after the comments already shown.
                        Comments.AddRange(resp.Comments.Safe().ToList().ToViewModels());
                    }
                }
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
            // Without a connection, refresh ends at once and leaves the current list in place.
            if (!ResilienceService.Instance.IsConnected)
            {
                return Task.CompletedTask;
            }

            return GetComments(forceRefresh: true);
        }
    }
}
