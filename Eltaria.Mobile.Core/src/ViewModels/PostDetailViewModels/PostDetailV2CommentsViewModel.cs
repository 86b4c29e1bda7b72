/*
 * Backs the comments screen for one post. PrepareImpl stores the PostNavigation parameter, and
 * InitializeLogic reads it, so preparation has to come first. InitializeLogic fills the preview
 * fields, link preview and bookmark info, then loads the first comments; later pages arrive 20 at
 * a time through LoadNextCommentsCommand. The commands open the report sheet, copy a comment, show
 * a profile, share the post, open the full post or a document, preview a selected image, and show
 * an action sheet whose result leads to copy, delete, report or edit. Event registration depends
 * on the platform: Android registers once during initialization, while iOS registers on each
 * appearance and unregisters on each disappearance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Abuse;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Common.Utilities.TextParsers.Models.Mention;
using Eltaria.Mobile.Core.Constants;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Messenging.Users;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.Mobile.Core.MvvmCrossElements.ViewModel;
using Eltaria.Mobile.Core.Services.AutoScroll;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Partners;
using Eltaria.Mobile.Core.Services.PostComments;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Settings;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.Services.WebBrowser;
using Eltaria.Mobile.Core.ViewModels.Bookmarks;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Comments;
using Eltaria.Mobile.Core.ViewModels.CurrentProfile;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.PdfDocuments;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewers;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Core.ViewModels.ReportContent;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.Core.ViewModels.Users;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme.Assets.Statics;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
    /// <summary>
    /// Implements IRaiseBookmarkChangedViewModel; InitializeLogic assigns this instance as the
    /// Parent of BookmarkInfos.
    /// </summary>
    public class PostDetailV2CommentsViewModel : PostDetailBaseCommentViewModel<PostDetailV2CommentsViewModel.PostNavigation>, IRaiseBookmarkChangedViewModel
    {
        private BookmarkViewModel _bookmarkInfos;
        private bool _isShowingActions;
        private bool _isInitialLoad;
        private bool _shouldDisplayPlayer;
        private LinkPreviewViewModel _linkPreviewViewModel;
        private string _imageUrl;
        private string _title;
        private string _description;
        private string _documentDownloadUrl;
        /// <summary>
        /// Taken from CancelTokenSource when InitializeLogic runs; before that it is the default
        /// token.
        /// </summary>
        protected CancellationToken _cancelToken;
        /// <summary>
        /// Returns the InitializeLogic task itself, so the framework awaits the whole load,
        /// including the first page of comments.
        /// </summary>
        public override Task Initialize()
        {
            return InitializeLogic();
        }
        
        /// <summary>
        /// Base lifecycle handling runs before the iOS-only event registration in DoViewAppeared.
        /// </summary>
        public override void ViewAppeared()
        {
            base.ViewAppeared();
            DoViewAppeared();
        }

        /// <summary>
        /// Base handling runs first, then DoViewDisappeared unregisters events on iOS.
        /// </summary>
        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            DoViewDisappeared();
        }

        public override void ViewDestroy(bool viewFinishing = true)
        {
            base.ViewDestroy(viewFinishing);
            DoViewDestroy();
        }

        /// <summary>
        /// Re-raises BookmarkInfos so bindings read the bookmark model again; the isBookmarked
        /// argument is not used here.
        /// </summary>
        public void RaiseBookmarkChanged(bool isBookmarked)
        {
            RaisePropertyChanged(() => BookmarkInfos);
        }

        #region Properties

        /// <summary>
        /// Every read of this getter builds a new command, and so do the other command properties,
        /// so no command instance is cached or shared between reads.
        /// </summary>
        public IMvxAsyncCommand<CommentViewModel> ReportContentCommand
        {
            get
            {
                return new MvxAsyncCommand<CommentViewModel>(DoReportContent);
            }
        }

        public IMvxAsyncCommand<CommentViewModel> CopyMessageCommand
        {
            get
            {
                return new MvxAsyncCommand<CommentViewModel>(DoCopyMessage);
            }
        }

        public IMvxAsyncCommand<Guid?> ShowUserDetailCommand
        {
            get
            {
                return new MvxAsyncCommand<Guid?>(DoShowUserDetail);
            }
        }

        /// <summary>
        /// DoLoadNextComments guards itself, so binding this to a scroll-end trigger that fires
        /// repeatedly does not start overlapping page loads.
        /// </summary>
        public IMvxAsyncCommand LoadNextCommentsCommand => new MvxAsyncCommand(DoLoadNextComments);

        public IMvxAsyncCommand ShowShareLinkCommand
        {
            get
            {
                return new MvxAsyncCommand(DoShowShareLink);
            }
        }

        public IMvxAsyncCommand GoToPostDetailCommand
        {
            get
            {
                return new MvxAsyncCommand(DoGoToPostDetail);
            }
        }

        public IMvxAsyncCommand<CommentViewModel> DownloadDocumentCommand => new MvxAsyncCommand<CommentViewModel>(DoDownloadDocument);

        public IMvxCommand<UploadImageViewModel> RemoveSelectedImageCommand => new MvxCommand<UploadImageViewModel>(DoRemoveSelectedImage);

        public IMvxAsyncCommand<UploadImageViewModel> ShowSelectedMediaImage => new MvxAsyncCommand<UploadImageViewModel>(DoShowSelectedMediaImage);

        /// <summary>
        /// Opens the per-comment action sheet; repeat taps while it is open are ignored through
        /// IsShowingActions.
        /// </summary>
        public IMvxAsyncCommand<CommentViewModel> ShowCommentActionCommand => new MvxAsyncCommand<CommentViewModel>(DoShowCommentActionCommand);

        /// <summary>
        /// Leaves edit mode by dropping the comment being edited and its attached media.
        /// </summary>
        public IMvxCommand ClearEditComment => new MvxCommand(DoClearEdit);

        /// <summary>
        /// Derived with no backing field; the ImageUrl setter raises change notifications for it.
        /// </summary>
        public bool ShouldDisplayPreviewImage =>	ImageUrl.IsNotNullOrWhiteSpace();

        public bool ShouldDisplayPreviewTitle => Title.IsNotNullOrWhiteSpace();

        /// <summary>
        /// True whenever Description has non-whitespace text, whatever Title holds.
        /// </summary>
        public bool ShouldDisplayPreviewDescription => Description.IsNotNullOrWhiteSpace() ||
                                                       (Title.IsNullOrWhiteSpace() &&
                                                        Description.IsNotNullOrWhiteSpace());

        /// <summary>
        /// True only when image, title and description are all blank; each of the three setters
        /// re-raises it.
        /// </summary>
        public bool PreviewIsEmpty => ImageUrl.IsNullOrWhiteSpace() && Title.IsNullOrWhiteSpace() &&
                                      Description.IsNullOrWhiteSpace();

        public string TxtNoCommentsLabel => Eltaria.Mobile.EmbeddedResources.Comments.TxtNoCommentsLabel;

        public BookmarkViewModel BookmarkInfos
        {
            get
            {
                return _bookmarkInfos;
            }

            set
            {
                SetProperty(ref _bookmarkInfos, value);
            }
        }

        public bool IsShowingActions
        {
            get
            {
                return _isShowingActions;
            }

            set
            {
                SetProperty(ref _isShowingActions, value);
            }
        }

        public bool IsInitialLoad
        {
            get
            {
                return _isInitialLoad;
            }

            set
            {
                SetProperty(ref _isInitialLoad, value);
            }
        }

        public bool ShouldDisplayPlayer
        {
            get
            {
                return _shouldDisplayPlayer;
            }

            set
            {
                SetProperty(ref _shouldDisplayPlayer, value);
            }
        }

        public LinkPreviewViewModel LinkPreviewViewModel
        {
            get
            {
                return _linkPreviewViewModel;
            }

            set
            {
                SetProperty(ref _linkPreviewViewModel, value);
            }
        }

        /// <summary>
        /// The setters of ImageUrl, Title and Description also raise the computed visibility flags
        /// that depend on them, because those flags have no storage of their own.
        /// </summary>
        public string ImageUrl
        {
            get
            {
                return _imageUrl;
            }

            set
            {
                SetProperty(ref _imageUrl, value);
                    RaisePropertyChanged(() => ShouldDisplayPreviewImage);
                    RaisePropertyChanged(() => PreviewIsEmpty);
            }
        }

        public string Title
        {
            get
            {
                return _title;
            }

            set
            {
                SetProperty(ref _title, value);
                RaisePropertyChanged(() => ShouldDisplayPreviewTitle);
                RaisePropertyChanged(() => PreviewIsEmpty);
            }
        }

        public string Description
        {
            get
            {
                return _description;
            }

            set
            {
                SetProperty(ref _description, value);

                RaisePropertyChanged(() => ShouldDisplayPreviewDescription);
                RaisePropertyChanged(() => PreviewIsEmpty);
            }
        }

        /// <summary>
        /// Set by DoDownloadDocument from a successful response; the document is still opened with
        /// the response's view URL.
        /// </summary>
        public string DocumentDownloadUrl
        {
            get
            {
                return _documentDownloadUrl;
            }
            set
            {
                SetProperty(ref _documentDownloadUrl, value);
            }
        }

        /// <summary>
        /// Fixed at true; nothing in this class changes it.
        /// </summary>
        public bool CanSendImages => true;

        #endregion

        #region Private Methods
        public PostNavigation Navigation { get; set; }

        /// <summary>
        /// A null parameter yields a null ChannelId, and InitializeLogic then skips loading.
        /// SelectedMedias starts as an empty collection rather than null.
        /// </summary>
        protected override void PrepareImpl(PostNavigation parameter)
        {
            Navigation = parameter;
            ChannelId = Navigation?.ChannelId;
            SelectedMedias = new MvxObservableCollection<UploadImageViewModel>();
        }

        /// <summary>
        /// Created fresh by each InitializeLogic run that has a post; _cancelToken is taken from
        /// it.
        /// </summary>
        public CancellationTokenSource CancelTokenSource { get; set; }

        #region LifeCycles Management
        /// <summary>
        /// On iOS the events follow visibility, so registrations are undone on every disappearance.
        /// Android registers once in InitializeLogic instead.
        /// </summary>
        private void DoViewAppeared()
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                RegisterEvents();
            }
        }

        private void DoViewDisappeared()
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                UnregisterEvents();
            }
        }
        #endregion

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs only when both Navigation and Navigation.Post are set. The finally block clears
        /// IsInitialLoad and IsLoading in every case: on success, on an exception passed to
        /// ManageViewModelException, and when loading is skipped.
        /// </summary>
        private async Task InitializeLogic()
        {
            try
            {
                if (Navigation != null && Navigation.Post != null)
                {
                    // Both flags go up together, so the view can tell the first load apart from
                    // later paging.
                    IsInitialLoad = IsLoading = true;

                    if (EltariaApp.Instance.CurrentDevice.IsDroid)
                    {
                        RegisterEvents();
                    }

                    CancelTokenSource = new CancellationTokenSource();
                    _cancelToken = CancelTokenSource.Token;

                    // A placeholder that is replaced by the comment-loading task further down.
                    Task task = Task.FromResult(new object());
                    ThePost = Navigation.Post;
                    ImageUrl = ThePost.GetImageUrl();
                    Title = ThePost.WallTitle();
                    Description = ThePost.WallText();
                    BookmarkInfos = Navigation.BookmarkInfos;
                    LinkPreviewViewModel = new LinkPreviewViewModel(ThePost, false);
                    // The link preview is awaited before comments start loading, so a slow preview
                    // delays the comment list.
                    await LinkPreviewViewModel.Initialize(CancellationToken);

                    if (BookmarkInfos != null)
                    {
                        BookmarkInfos.Parent = this;
                    }

                    // Promotes the text when a post has no title. Example: Title "" and
                    // Description "Hello" become Title "Hello" and Description "", so the text
                    // shows once, as the headline.
                    if (Title.IsNullOrWhiteSpace())
                    {
                        Title = Description;
                        Description = string.Empty;
                    }

                    // The connection state is sampled once here. When connected, LoadComments is
                    // asked to refresh; offline it is not.
                    bool forceRefresh = ResilienceService.Instance.IsConnected;
                    // LoadComments runs on a thread-pool thread. WhenAll over this single task
                    // simply awaits it, so its exceptions reach the catch below.
                    task = Task.Run(() => LoadComments(forceRefresh));

                    await Task.WhenAll(task);
                }
            }
            catch (Exception er)
            {
                ManageViewModelException(er);
            }
            finally
            {
                IsInitialLoad = IsLoading = false;
            }
        }

        /// <summary>
        /// An async void handler. It reloads the post after a comment operation so ThePost reflects
        /// the new state, and keeps the current post when the service returns null.
        /// </summary>
        private async void OnCommentDoneMsg(CommentDoneMessage message)
        {
            if (message == null)
            {
                return;
            }

            var post = await PostService.Instance.GetByIdAsync(message.PostId, CancellationToken);

            if (post != null)
            {
                ThePost = post;
            }
        }

        /// <summary>
        /// Comments without a CommentPost are ignored. CanBlock is false when the comment's author
        /// is the signed-in user, so the sheet does not offer blocking yourself.
        /// </summary>
        private async Task DoReportContent(CommentViewModel commentVm)
        {
            if (commentVm == null || commentVm.CommentPost == null)
            {
                return;
            }

            await NavigationService.Instance.Navigate<ReportActionSheetViewModel, ReportActionSheetViewModel.Navigation>(
                new ReportActionSheetViewModel.Navigation(AbusiveContentType.Comment)
                {
                    UserId = commentVm.CommentPost.AuthorId,
                    CommentId = commentVm.CommentPost.Id,
                    CanBlock = commentVm.CommentPost.AuthorId != EltariaApp.Instance.CurrentUserProfile.User.Id,
                });
        }

        /// <summary>
        /// The toast is sent before the clipboard write starts, so it appears even if that write
        /// later fails.
        /// </summary>
        private Task DoCopyMessage(CommentViewModel message)
        {
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, ChatStrings.TxtMessageCopiedLabel);
            return Clipboard.SetTextAsync(message.Message);
        }

        /// <summary>
        /// Does nothing when the company parameters disable the user detail page. On iOS both this
        /// screen and Navigation.Parent are closed before the profile opens.
        /// </summary>
        private async Task DoShowUserDetail(Guid? userId)
        {
            if (EltariaApp.Instance.CurrentCompanyParameters.IsUserDetailPageEnabled == false)
            {
                return;
            }

            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                await NavigationService.Instance.Close(this);
                await NavigationService.Instance.Close(Navigation.Parent);
            }

            await UserProfileService.Instance.ShowUserProfile(userId);
        }

        /// <summary>
        /// Stops when a page is already loading, when the loaded count has reached
        /// TotalCommentsCount, or when there is no post. Example: 40 of 55 comments loaded, so it
        /// continues; 55 of 55 returns.
        /// </summary>
        private async Task DoLoadNextComments()
        {
            if (CommentsLoading || Comments.Safe().Count >= TotalCommentsCount || ThePost == null)
            {
                return;
            }

            // Set before the await so a second trigger during the request hits the guard above.
            CommentsLoading = true;

            try
            {
                // Asks for the page after the last one loaded. If CommentHelper reports page 2,
                // page 3 is requested with a page size of 20.
                var pageNumber = CommentHelper.GetCurrentCommentPage(Comments) + 1;

                var result = (await PostCommentService.Instance.GetPostCommentsAsync(ThePost.Id, 20, true, pageNumber, CancellationToken))
                    ?.Safe().Select(c => new CommentViewModel(c, this)).ToList();

                // A null service result becomes an empty list, so AddRange adds nothing instead of
                // failing.
                result = result != null ? new List<CommentViewModel>(result) : new List<CommentViewModel>();
                Comments?.AddRange(result);

                // Reset on both the success and the failure path; otherwise the guard would block
                // every later page.
                CommentsLoading = false;
            }
            catch (Exception er)
            {
                ManageViewModelException(er);
                CommentsLoading = false;
            }
        }

        /// <summary>
        /// Sharing goes through chat, so it does nothing when chat is disabled for the company.
        /// </summary>
        private Task DoShowShareLink()
        {
            if (!EltariaApp.Instance.CurrentCompanyParameters.IsChatEnabled)
            {
                return Task.CompletedTask;
            }

            return NavigationService.Instance.Navigate<ChatShareLinkViewModel, ChatShareLinkViewModel.Navigation>(
                new ChatShareLinkViewModel.Navigation(ThePost));
        }

        private Task DoGoToPostDetail()
        {
            if (ThePost == null)
            {
                return Task.CompletedTask;
            }

            // Wraps the post in a PostMoblockViewModel tagged with this type, and carries the
            // current bookmark along; the busy callback ignores its value.
            return PostDetailService.Instance.ShowDetail(
                PostDetailNavigation.Create(new PostMoblockViewModel(ThePost, ChannelId, typeof(PostDetailV2CommentsViewModel)), BookmarkInfos),
                isBusy =>
                {
                }, false, CancellationToken);
        }

        /// <summary>
        /// Acts only on comments whose FileInfos has a FileId and whose ContainsFile is true. Any
        /// exception, including one from a null comment, is logged and not shown to the user.
        /// </summary>
        private async Task DoDownloadDocument(CommentViewModel comment)
        {
            try
            {
                if (comment.FileInfos != null && !string.IsNullOrEmpty(comment.FileInfos.FileId) && comment.ContainsFile)
                {
                    // The URL request runs on a thread-pool thread; the navigation after it
                    // resumes back in this method.
                    var downloadDocumentUrlResponse =
                        await Task.Run(() => PostCommentService.Instance.GetDocumentDownloadUrl(CancellationToken, comment.FileInfos.FileId));

                    if (downloadDocumentUrlResponse.IsSuccess())
                    {
                        DocumentDownloadUrl = downloadDocumentUrlResponse.DocumentDownloadUrl;

                        // A PDF not hosted on drive.google.com opens in the in-app PDF viewer.
                        // Every other file, Drive-hosted PDFs included, opens in the web browser
                        // through its view URL.
                        if (comment.FileInfos.Extension.Contains("pdf") && !downloadDocumentUrlResponse.DocumentDownloadUrl.Contains("drive.google.com"))
                        {
                            await NavigationService.Instance.Navigate<PdfDocumentViewModel, PdfDocumentViewModel.Navigation>(
                                new PdfDocumentViewModel.Navigation(downloadDocumentUrlResponse.DocumentViewUrl, comment.FileInfos.Filename,
                                    SocialItemRelatedMediaTypeSdo.Pdf, comment.FileInfos.FileId));
                        }
                        else
                        {
                            XService.Instance.WebBrowser.ShowWebPage(downloadDocumentUrlResponse.DocumentViewUrl);
                        }
                    }
                }
            }
            catch (Exception er)
            {
                AppLogger.Instance.TrackException(er);
            }
        }

        /// <summary>
        /// Raises both SelectedMedias and ShouldDisplaySelectedMedias after removing, so the media
        /// strip hides once the last image is gone.
        /// </summary>
        private void DoRemoveSelectedImage(UploadImageViewModel imageViewModel)
        {
            try
            {
                SelectedMedias.Remove(imageViewModel);
                RaisePropertyChanged(() => SelectedMedias);
                RaisePropertyChanged(() => ShouldDisplaySelectedMedias);
            }
            catch (Exception er)
            {
                ManageViewModelException(er);
            }
        }

        /// <summary>
        /// Shows one image full screen at index 0, with download allowed and delete and rotate
        /// hidden. The gallery result is awaited but not used.
        /// </summary>
        private async Task DoShowSelectedMediaImage(UploadImageViewModel image)
        {
            var nav = new MediaGalleryViewModel.Navigation(
                new List<UploadImageViewModel> { image },
                parameters: new MediaGalleryParametersBuilder()
                    .FullScreenOnly(true)
                    .InitialIndex(0)
                    .ShowDeleteButton(false)
                    .ShowRotateButton(false)
                    .ShowDownloadButton(true)
                    .Build()
            );

            await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation, MediaGalleryResult>(nav);
        }

        /// <summary>
        /// IsShowingActions keeps a second sheet from opening while one is pending. Only one result
        /// branch runs, checked in the order copy, delete, report, modify.
        /// </summary>
        private async Task DoShowCommentActionCommand(CommentViewModel comment)
        {
            if (IsShowingActions)
            {
                return;
            }

            IsShowingActions = true;

            var action = await NavigationService.Instance.Navigate<PostDetailV2CommentsActionsViewModel, PostDetailV2CommentsActionsViewModel.Navigation,
                PostDetailV2CommentsActionsViewModel.Result>(new PostDetailV2CommentsActionsViewModel.Navigation(comment));

            if (action.Copy)
            {
                await DoCopyMessage(comment);
            }
            else if (action.Delete)
            {
                await DeletePostCommentCommand.ExecuteAsync(comment);
            }
            else if (action.Report)
            {
                await ReportContentCommand.ExecuteAsync(comment);
            }
            else if (action.Modify)
            {
                // For an edit, mentions are parsed out of the message: the message is replaced by
                // the parsed text, and the mention list is seeded into MentionBox so the editor
                // can restore them.
                if (!string.IsNullOrWhiteSpace(comment.Message))
                {
                    var parsingResult = comment.Message.ParseForMentions();

                    if (parsingResult != null)
                    {
                        var infos = new List<MentionInfos>();
                        comment.Message = parsingResult.ParsedString;
                        infos.AddRange(parsingResult.Mentions);
                        await MentionBox.Instance.SetInitialUserMentions(infos);
                    }
                }

                // Setting CommentToEdit enters edit mode; the comment's images are copied into a
                // new SelectedMedias collection, so removing one while editing does not change
                // comment.Images.
                CommentToEdit = comment;
                SelectedMedias = new MvxObservableCollection<UploadImageViewModel>(comment.Images);
            }

            IsShowingActions = false;
        }

        /// <summary>
        /// Leaves SelectedMedias null, whereas PrepareImpl starts it as an empty collection.
        /// </summary>
        private void DoClearEdit()
        {
            CommentToEdit = null;
            SelectedMedias = null;
        }

        #endregion

        #region Navigation Objects

        /// <summary>
        /// Carries what the screen needs from its caller: the post, its bookmark model, the
        /// channel, and the parent screen.
        /// </summary>
        public class PostNavigation
        {
            public EltariaPostSdo Post { get; set; }

            public BookmarkViewModel BookmarkInfos { get; set; }

            public Guid? ChannelId { get; set; }

            /// <summary>
            /// Closed together with this screen before a user profile opens on iOS.
            /// </summary>
            public PostDetailV2ViewModel Parent { get; set; }

            /// <summary>
            /// bookmarkInfos defaults to null, in which case InitializeLogic skips setting the
            /// bookmark Parent.
            /// </summary>
            public static PostNavigation Create(PostDetailV2ViewModel parent, EltariaPostSdo post, Guid? channelId, BookmarkViewModel bookmarkInfos = null)
            {
                return new PostNavigation
                {
                    Parent = parent,
                    BookmarkInfos = bookmarkInfos,
                    Post = post,
                    ChannelId = channelId
                };
            }
        }

        #endregion
    }
}
