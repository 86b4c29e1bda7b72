/*
 * Backs the comment list of a post detail screen: it loads comments for ThePost, sends new or
 * edited comments, deletes them, and manages images picked for a comment. A send first shows a
 * placeholder held in TemporaryComment. Text-only sends call the comment service and pass the
 * response straight to HandleCommentResultResponse or HandleEditCommentResultResponse. Sends with
 * images publish SendCommentMediasMessage and get their result later through
 * ReportCommentCreationProgressMessage, which reaches the same handlers. Both handlers reload the
 * first page of comments and write the loaded count back into the cached post. RegisterEvents must
 * run before picker results or messenger messages can reach this instance, and UnregisterEvents or
 * DoViewDestroy detach them.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.SocialAction;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;
using MvvmCross.Commands;
using Eltaria.DataObject.MediaLibrary;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Detail;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.WebAPI.ApiResponses.SocialAction;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Common.Models.LogManager.Tracking.SocialActivity;
using Eltaria.Mobile.Common.Models.EltariaApi.CompanyDefinition.Features;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.MessageBus.Messages.SocialActions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Comments;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.LogManager;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.PostComments;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Interfaces.PostDetails;
using Eltaria.Mobile.Core.ViewModels.Live;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Eltaria.Mobile.Core.ViewModels.Interfaces.UGC;
using System.Threading.Tasks;
using MvvmCross.ViewModels;
using MvvmCross.Plugin.Messenger;
using System.Threading;
using MvvmCross.Navigation;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.Base;


    public class PostDetailBaseCommentViewModel : BaseViewModel, IDeletePostCommentViewModel
    {
        /// <summary>
        /// Placeholder for the comment being sent or edited. The progress handler updates it, so
        /// only the most recent send is tracked; a new send replaces it.
        /// </summary>
        private CommentViewModel _temporaryComment;
        private SocObservableCollection<CommentViewModel> _comments;
        private CommentViewModel _commentToEdit;
        private MvxObservableCollection<UploadImageViewModel> _selectedMedias;
        private bool _closedPicker;
        private bool _isSendingComment;
        private int _totalCommentsCount;
        private Guid? _channelId;
        private bool _commentsLoading;
        private EltariaPostSdo _thePost;
        private string _newComment;
        private string _replaceBannedComment;

        /// <summary>
        /// Token filled by the messenger's Subscribe through ref and later consumed by Unsubscribe,
        /// so it must stay in this field between the two calls.
        /// </summary>
        private MvxSubscriptionToken _commentDoneSubscriptionToken;
        private MvxSubscriptionToken _reportCommentCreationSubscriptionToken;

        /// <summary>
        /// Each read of these command properties builds a new command instance, so no command state
        /// is kept between reads.
        /// </summary>
        public IMvxAsyncCommand<CommentViewModel> ShowActionSheetCommand => new MvxAsyncCommand<CommentViewModel>(DoShowActionSheetCommand);
        public IMvxAsyncCommand<CommentViewModel> DeletePostCommentCommand => new MvxAsyncCommand<CommentViewModel>(DoDeletePostComment);
        public IMvxAsyncCommand<string> PostCommentCommand => new MvxAsyncCommand<string>(DoPostComment);
        public IMvxCommand ShowFilePickerCommand => new MvxCommand(DoShowFilePicker);
        public IMvxAsyncCommand ShowMediaChooserCommand => new MvxAsyncCommand(DoShowMediaChooser);
        public IMvxCommand TakePictureCommand => new MvxCommand(DoTakePicture);
        public IMvxAsyncCommand AddAttachmentCommand => new MvxAsyncCommand(DoAddAttachment);
        public IMvxAsyncCommand<CommentViewModel> ShowImageGalleryCommand => new MvxAsyncCommand<CommentViewModel>(DoShowImageGallery);

        public CommentViewModel TemporaryComment { get => _temporaryComment; set => SetProperty(ref _temporaryComment, value); }

        public SocObservableCollection<CommentViewModel> Comments { get => _comments; set => SetProperty(ref _comments, value); }

        /// <summary>
        /// ShouldDisplayEditComment is derived from this value, so the setter raises both
        /// notifications. DoPostComment uses it to choose between editing and posting a new
        /// comment.
        /// </summary>
        public CommentViewModel CommentToEdit { get => _commentToEdit; set { _commentToEdit = value; RaisePropertyChanged(() => CommentToEdit); RaisePropertyChanged(() => ShouldDisplayEditComment); } }
        public bool ShouldDisplayEditComment => CommentToEdit != null;
        /// <summary>
        /// The setter also raises ShouldDisplaySelectedMedias, because that flag is computed from
        /// this collection.
        /// </summary>
        public MvxObservableCollection<UploadImageViewModel> SelectedMedias { get => _selectedMedias; set { _selectedMedias = value; RaisePropertyChanged(() => SelectedMedias); RaisePropertyChanged(() => ShouldDisplaySelectedMedias); } }

        public bool ClosedPicker { get => _closedPicker; set => SetProperty(ref _closedPicker, value); }

        public bool IsSendingComment { get => _isSendingComment; set => SetProperty(ref _isSendingComment, value); }

        public int TotalCommentsCount { get => _totalCommentsCount; set => SetProperty(ref _totalCommentsCount, value); }

        public Guid? ChannelId { get => _channelId; set => SetProperty(ref _channelId, value); }

        public bool CommentsLoading { get => _commentsLoading; set => SetProperty(ref _commentsLoading, value); }

        public EltariaPostSdo ThePost { get => _thePost; set => SetProperty(ref _thePost, value); }

        public string NewComment { get => _newComment; set => SetProperty(ref _newComment, value); }

        public string ReplaceBannedComment { get => _replaceBannedComment; set => SetProperty(ref _replaceBannedComment, value); }

        /// <summary>
        /// False when the collection is null or empty, so bindings never see a null here.
        /// </summary>
        public bool ShouldDisplaySelectedMedias => SelectedMedias?.Any() ?? false;

        /// <summary>
        /// Attaches the gallery and file picker results and the two messenger messages to this
        /// instance. The gallery client's subscriptions are reset before its handlers are attached.
        /// Any exception is routed to ManageViewModelException, so registration may stop part way
        /// through.
        /// </summary>
        protected void RegisterEvents()
        {
            try
            {
                XService.Instance.ImageGalleryClient.ResetEventSubscriptions();
                XService.Instance.ImageGalleryClient.MediasChosenFromGallery += ImageGalleryClientOnMediasChosenFromGallery;
                XService.Instance.FilePickerClient.FileChosenFromPicker += FilePickerClient_FileChosenFromPicker;
                XService.Instance.ImageGalleryClient.PickerCanceled += ImageGalleryClientOnPickerCanceled;
                // The token field is passed by ref so that UnregisterEvents and DoViewDestroy can
                // unsubscribe with the same token.
                EltariaMvxMessenger.Instance.Subscribe<CommentDoneMessage>(ref _commentDoneSubscriptionToken, OnCommentDoneMsg);
                EltariaMvxMessenger.Instance.Subscribe<ReportCommentCreationProgressMessage>(ref _reportCommentCreationSubscriptionToken, OnReportCommentCreationSubscription);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Mirrors RegisterEvents step by step. The picker handlers are removed with -=, which only
        /// works because the same method groups were added.
        /// </summary>
        protected void UnregisterEvents()
        {
            try
            {
                XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnMediasChosenFromGallery;
                XService.Instance.FilePickerClient.FileChosenFromPicker -= FilePickerClient_FileChosenFromPicker;
                XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClientOnPickerCanceled;
                EltariaMvxMessenger.Instance.Unsubscribe<CommentDoneMessage>(ref _commentDoneSubscriptionToken);
                EltariaMvxMessenger.Instance.Unsubscribe<ReportCommentCreationProgressMessage>(ref _reportCommentCreationSubscriptionToken);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Async void event handler, so every failure is caught here; nothing outside could observe
        /// it. ClosedPicker is set before the null check, so even an empty result marks the picker
        /// closed.
        /// </summary>
        private async void ImageGalleryClientOnMediasChosenFromGallery(object sender, MediasChosenFromGalleryEventArgs imageChosenFromGalleryEventArgs)
        {
            try
            {
                ClosedPicker = true;

                var medias = imageChosenFromGalleryEventArgs.MediasInfos;
                if (medias == null)
                {
                    return;
                }

                // Adds to the existing selection rather than replacing it, so two gallery picks of
                // 2 and 1 images leave 3 entries.
                SelectedMedias ??= new MvxObservableCollection<UploadImageViewModel>();
                foreach (var media in medias)
                {
                    // Every gallery item is wrapped as Image content and opened before it is
                    // added, so the list only holds opened upload view models.
                    UploadImageViewModel uploadViewModel = new UploadImageViewModel(media, MediaContentTypeSdo.Image);
                    await uploadViewModel.OpenAsync();
                    SelectedMedias.Add(uploadViewModel);
                }
                // Raised explicitly because Add changes the collection but not the property, and
                // ShouldDisplaySelectedMedias depends on its contents.
                await RaisePropertyChanged(() => SelectedMedias);
                await RaisePropertyChanged(() => ShouldDisplaySelectedMedias);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Marks the picker closed, then hands the chosen file infos to SendCommentFromFile.
        /// </summary>
        private void FilePickerClient_FileChosenFromPicker(object sender, FileChosenFromPickerEventArgs e)
        {
            ClosedPicker = true;
            SendCommentFromFile(e.FileInfos);
        }
        private void ImageGalleryClientOnPickerCanceled(object sender, EventArgs eventArgs)
        {
            ClosedPicker = true;
        }
    

        /// <summary>
        /// Shows a placeholder at the top of the list and sends the comment. Two objects are built:
        /// the NewPostComment request for the server, and a local comment with a fresh Guid and the
        /// current user as author for the placeholder. Returns true when the text send succeeds or
        /// the image send has only been handed off. Returns false on a failed response or an
        /// exception.
        /// </summary>
        public async Task<bool> SendComment(string comment)
        {
            try
            {
                IsLoading = true;

                var postComment = new NewPostComment
                {
                    CommentContent = comment,
                    PostId = ThePost.Id,
                    PscId = ThePost.PostSocContentId,
                    ChannelId = TrackingService.Instance.ChannelNavigationTracker,
                    Context = TrackingService.Instance.ActionContext
                };

                EltariaPostDetailCommentSdo postCommentSdo = new EltariaPostDetailCommentSdo
                {
                    Id = Guid.NewGuid(),
                    AuthorId = EltariaApp.Instance.CurrentUserProfile.User.Id,
                    AuthorName = EltariaApp.Instance.CurrentUserProfile.User.DisplayName,
                    CreationDate = DateTime.Now,
                    Text = comment
                };


                // Ensures the list exists before Insert, since Comments can still be null if
                // comments were never loaded.
                Comments ??= new SocObservableCollection<CommentViewModel>();
                TemporaryComment = new CommentViewModel(postCommentSdo, this);
                TemporaryComment.IsUploading = true;
                TemporaryComment.ProgressPercentage = 0;
                
                // Text-only path: the response comes back here and is handled at once.
                if (SelectedMedias == null || !SelectedMedias.Any())
                {
                    // Published before the placeholder is inserted; the image path does not
                    // publish this message.
                    EltariaMvxMessenger.Instance.Publish(new CommentMessage(this, SocialNetworkNameSdo.eltaria, ThePost, true, ChannelId, TemporaryComment));
                    Comments.Insert(0, TemporaryComment);
                    await RaisePropertyChanged(() => Comments);
                    // The await lets the UI show the placeholder at index 0 while the server call
                    // is in flight.
                    var response = await PostCommentService.Instance.AddCommentAsync(postComment);
                    
                    // The handler is async void, so this call returns at its first await. The
                    // reload and cache update it starts continue after SendComment has returned.
                    HandleCommentResultResponse(response, TemporaryComment);
                    
                    if (response == null || !response.Success)
                    {
                        return false;
                    }
                }
                else
                {
                    // Image path: the placeholder shows the selected images. The server result
                    // arrives later through ReportCommentCreationProgressMessage, which calls
                    // HandleCommentResultResponse.
                    TemporaryComment.Images = SelectedMedias.ToList();
                    Comments.Insert(0, TemporaryComment);
                    EltariaMvxMessenger.Instance.Publish(new SendCommentMediasMessage(this, SelectedMedias, postComment));
                }

                // Replaced with a new empty collection rather than cleared. The list already
                // handed to the placeholder and the message is not emptied, and the setter
                // refreshes ShouldDisplaySelectedMedias.
                SelectedMedias = new MvxObservableCollection<UploadImageViewModel>();
                IsLoading = false;

                return true;
            }
            catch (Exception e)
            {
                // TemporaryComment is cleared so the progress handler no longer updates it.
                ManageViewModelException(e);
                IsLoading = false;
                TemporaryComment = null;
                return false;
            }
        }
        
        /// <summary>
        /// Edits a comment by swapping its row for a placeholder that keeps the same id, then
        /// sending the edit. If Comments is null, FirstOrDefault throws, and the catch returns
        /// false. IsLoading is only raised on iOS but is reset on every platform.
        /// </summary>
        public async Task<bool> UpdateComment(string comment, Guid commentId)
        {
            try
            {
                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    IsLoading = true;
                }

                var postComment = new EditPostComment
                {
                    CommentContent = comment,
                    PostId = ThePost.Id,
                    PscId = ThePost.PostSocContentId,
                    ChannelId = TrackingService.Instance.ChannelNavigationTracker,
                    Context = TrackingService.Instance.ActionContext,
                    CommentId = commentId
                };

                EltariaPostDetailCommentSdo postCommentSdo = new EltariaPostDetailCommentSdo
                {
                    Id = commentId,
                    AuthorId = EltariaApp.Instance.CurrentUserProfile.User.Id,
                    AuthorName = EltariaApp.Instance.CurrentUserProfile.User.DisplayName,
                    CreationDate = DateTime.Now,
                    Text = comment
                };

                // Always simulate a temporary posting of a comment
                // It will be replaced by the received comment after a mobile data cache refresh by callback
                TemporaryComment = new CommentViewModel(postCommentSdo, this);
                TemporaryComment.IsUploading = true;
                TemporaryComment.ProgressPercentage = 0;
                
                // The original row and its position are kept so a failed edit can be put back at
                // the same index.
                var commentToReplace = Comments.FirstOrDefault(c => c.CommentPost.Id == commentId);
                var index = Comments.IndexOf(commentToReplace);

                // Text-only path: the edit response is handled at once with the original comment
                // and its index.
                if (SelectedMedias == null || !SelectedMedias.Any())
                {
                    EltariaMvxMessenger.Instance.Publish(new CommentMessage(this, SocialNetworkNameSdo.eltaria, ThePost, true, ChannelId, TemporaryComment));
                    await RaisePropertyChanged(() => Comments);
                    Comments[index] = TemporaryComment;
                    var response = await PostCommentService.Instance.EditCommentAsync(postComment);

                    // Async void like the add handler, so UpdateComment may return before the
                    // reload finishes.
                    HandleEditCommentResultResponse(response, TemporaryComment, commentToReplace, index);
                    
                    if (response == null || !response.Success)
                    {
                        return false;
                    }
                }
                else
                {
                    TemporaryComment.Images = SelectedMedias.ToList();
                    EltariaMvxMessenger.Instance.Publish(new CommentMessage(this, SocialNetworkNameSdo.eltaria, ThePost, true, ChannelId, TemporaryComment));
                    await RaisePropertyChanged(() => Comments);
                    Comments[index] = TemporaryComment;
                    // The original comment and its index travel with the message. The progress
                    // handler can then pass them to HandleEditCommentResultResponse when the
                    // upload ends.
                    EltariaMvxMessenger.Instance.Publish(new SendCommentMediasMessage(this, SelectedMedias, null, postComment, commentToReplace, index));
                }

                // Leaves edit mode, which also hides the edit display through the CommentToEdit
                // setter.
                CommentToEdit = null;
                SelectedMedias = new MvxObservableCollection<UploadImageViewModel>();
                IsLoading = false;

                return true;
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
                IsLoading = false;
                TemporaryComment = null;
                return false;
            }
        }

        /// <summary>
        /// Settles a comment send for both the direct and image paths. On failure, including a null
        /// response, it removes the placeholder and asks ModerationHelper about the response. On
        /// success it publishes CommentDoneMessage with the current list count, placeholder
        /// included. Both outcomes then clear the input, reload comments from the server and update
        /// the cached post.
        /// </summary>
        public async void HandleCommentResultResponse(AddCommentResponsePcl response, CommentViewModel commentVM)
        {
            if (response == null || !response.Success)
            {
                Comments?.Remove(commentVM);
                // Nulled before the first await, so the caller in
                // OnReportCommentCreationSubscription already sees null when this call returns.
                TemporaryComment = null;
                // The null-conditional passes null bad terms when the response itself is null.
                // When the check returns false, the text that was sent is copied into
                // ReplaceBannedComment.
                if (!await ModerationHelper.CheckModerationComment(response, response?.BadTermsHtml))
                {
                    ReplaceBannedComment = NewComment;
                }
                IsLoading = false;
            }
            else if (Comments != null)
            {
                // This instance is subscribed to CommentDoneMessage too, so OnCommentDoneMsg also
                // runs and reloads ThePost by id.
                EltariaMvxMessenger.Instance.Publish(new CommentDoneMessage(this)
                {
                    Comment = commentVM,
                    CommentNumber = Comments.Count,
                    PostId = ThePost.Id,
                    TargetNetworkType = SocialNetworkNameSdo.eltaria
                });
            }

            NewComment = string.Empty;
            MentionBox.Instance.Reset();

            // forceRefresh reloads the list from the service, replacing the placeholder with
            // whatever the server returns.
            await LoadComments(true);
            // Runs after the reload, so the count written into the post is the freshly loaded list
            // size.
            await UpdateCache();
            IsBusy = false;
            IsSendingComment = false;
        }
        
        /// <summary>
        /// Edit counterpart of HandleCommentResultResponse. On failure it writes the original
        /// comment back at its saved index. On success it publishes CommentDoneMessage with the
        /// placeholder. Both outcomes then leave edit mode, clear the input, reload and update the
        /// cache.
        /// </summary>
        public async void HandleEditCommentResultResponse(EditCommentResponsePcl response, CommentViewModel temporaryComment, CommentViewModel originalComment, int index)
        {
            if (response == null || !response.Success)
            {
                // Assumes Comments is non-null and that index still points at the edited row; the
                // list must not have been reloaded in between.
                Comments[index] = originalComment;
                CommentToEdit = temporaryComment;
                TemporaryComment = null;

                if (!await ModerationHelper.CheckModerationComment(response, response?.BadTermsHtml))
                {
                    ReplaceBannedComment = NewComment;
                }
                
                IsLoading = false;
            }
            else if (Comments != null)
            {
                EltariaMvxMessenger.Instance.Publish(new CommentDoneMessage(this)
                {
                    Comment = temporaryComment,
                    CommentNumber = Comments.Count,
                    PostId = ThePost.Id,
                    TargetNetworkType = SocialNetworkNameSdo.eltaria
                });
            }

            CommentToEdit = null;

            NewComment = string.Empty;
            MentionBox.Instance.Reset();

            await LoadComments(true);
            await UpdateCache();
            IsBusy = false;
            IsSendingComment = false;
        }

        /// <summary>
        /// Loads only the first page and replaces Comments with a new collection. A service that
        /// returns null yields an empty list rather than null. ThePost must be set: ThePost.Id
        /// throws otherwise, and the catch resets CommentsLoading.
        /// </summary>
        protected async Task LoadComments(bool forceRefresh = false)
        {
            try
            {
                CommentsLoading = true;

                var postComments = await PostCommentService.Instance.GetPostCommentsAsync(ThePost.Id, page: 1, cancellationToken: CancellationToken, forceRefresh: forceRefresh)!;

                // The property pattern only matches when the mapped list is non-null, that is when
                // postComments was not null. Each item is wrapped in a CommentViewModel that
                // points back to this view model.
                Comments = postComments?
                    .Safe()
                    .Select(c => new CommentViewModel(c, this))
                    .ToList()
                    is { } a ? new SocObservableCollection<CommentViewModel>(a)
                    : new SocObservableCollection<CommentViewModel>();

                // Taken from the post, not from Comments, because the list only holds page 1 while
                // the post carries its own total.
                TotalCommentsCount = ThePost?.CommentNumber ?? 0;

                CommentsLoading = false;
            }
            catch (Exception ex)
            {
                CommentsLoading = false;
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Writes the number of loaded comments into ThePost and stores the post through
        /// PostService. For example, 3 loaded comments set CommentNumber to 3. With no post nothing
        /// is stored; with no list the count is left as it was.
        /// </summary>
        public Task UpdateCache()
        {
            if (ThePost == null)
            {
                return Task.CompletedTask;
            }

            if (Comments != null)
            {
                ThePost.CommentNumber = Comments.Count;
            }

            return PostService.Instance.UpdateAsync(ThePost);
        }

        /// <summary>
        /// Opens the comment action sheet for the given comment and completes when navigation does.
        /// </summary>
        private Task DoShowActionSheetCommand(CommentViewModel commentVm)
        {
            return NavigationService.Instance.Navigate<LiveCommentActionSheetViewModel, LiveCommentActionSheetViewModel.Navigation>(
                LiveCommentActionSheetViewModel.Navigation.Create(commentVm));
        }

        /// <summary>
        /// A non-admin may only delete their own comment, and only when the company allows comment
        /// removal. An admin may delete any comment. A null comment stops a non-admin at this
        /// check, because a null author id never equals the user id.
        /// </summary>
        private async Task DoDeletePostComment(CommentViewModel commentVm)
        {
            if (!EltariaApp.Instance.CurrentUserProfile.IsAdmin && 
                (commentVm?.CommentPost?.AuthorId != EltariaApp.Instance.CurrentUserProfile.User.Id || !EltariaApp.Instance.CurrentCompanyParameters.IsUserCommentRemovalEnabled))
            {
                return;
            }

            try
            {
                // Offline: shows an error toast and returns before anything is removed from the
                // list.
                if (!ResilienceService.Instance.IsConnected)
                {
                    IsBusy = false;
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, Ui.TxtNotConnectedLabel);
                    return;
                }

                IsBusy = true;

                if (commentVm != null)
                {
                    // The row is removed before the service call, and it is not put back when the
                    // call fails. The two messages are only published when the service reports
                    // success.
                    Comments.Remove(commentVm);

                    var deletePostComment = new DeletePostCommentAction
                    {
                        CommentId = commentVm.CommentPost.Id,
                        PscId = ThePost.PostSocContentId
                    };

                    var result = await PostCommentService.Instance.DeletePostCommentAsync(deletePostComment);
                    if (result)
                    {
                        EltariaMvxMessenger.Instance.Publish(new CommentMessage(this, SocialNetworkNameSdo.eltaria, ThePost, false, ChannelId, commentVm));
                        // Sends the new top comment and count after removal. For example, deleting
                        // the only comment sends a null Comment and a count of 0.
                        EltariaMvxMessenger.Instance.Publish(new UpdateLastCommentMessage(this)
                        {
                            Comment = Comments.FirstOrDefault(),
                            CommentNumber = Comments.Count,
                            PostId = ThePost.Id,
                            TargetNetworkType = SocialNetworkNameSdo.eltaria
                        });
                    }
                }
                // Also reset in finally, so every exit path, including the early offline return,
                // ends with IsBusy false.
                IsBusy = false;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>
        /// Follows an image comment upload. While it runs, the progress percentage is copied onto
        /// the placeholder. Once the report is cancelled or completed, its response goes to the
        /// edit or add handler according to IsEdit.
        /// </summary>
        public void OnReportCommentCreationSubscription(ReportCommentCreationProgressMessage obj)
        {
            if (obj?.ReportViewModel != null)
            {
                if (obj.ReportViewModel.IsCancelled || obj.ReportViewModel.IsCompleted)
                {
                    if (obj.IsEdit)
                    {
                        HandleEditCommentResultResponse(obj.ReportViewModel.EditCommentResponse, TemporaryComment, obj.OriginalComment, obj.OriginalCommentIndex);
                    }
                    else
                    {
                        HandleCommentResultResponse(obj.ReportViewModel.CommentResponse, TemporaryComment);
                    }

                    // The failure paths of both handlers null TemporaryComment before their first
                    // await, so this check only clears the uploading flag after a successful send.
                    if (TemporaryComment != null)
                    {
                        TemporaryComment.IsUploading = false;
                    }
                }
                else if (TemporaryComment != null && obj.ReportViewModel != null)
                {
                    TemporaryComment.ProgressPercentage = obj.ReportViewModel.ProgressPercentage;
                }
            }
        }

        /// <summary>
        /// Edit mode is chosen whenever CommentToEdit is set, so the same send command serves both
        /// cases.
        /// </summary>
        private async Task DoPostComment(string comment)
        {
            if (ShouldDisplayEditComment)
            {
                await DoPostEditedComment(comment);
            }
            else
            {
                await DoPostNewComment(comment);
            }
        }

        /// <summary>
        /// PrepareCommentForSending returns null for offline or mention failures after it has
        /// already reset the busy flags. A false result from SendComment resets them here. On
        /// success the response handler resets them later.
        /// </summary>
        private async Task DoPostNewComment(string comment)
        {
            try
            {
                var commentToSend = PrepareCommentForSending(comment);

                if (commentToSend == null)
                {
                    return;
                }

                if (!await SendComment(commentToSend))
                {
                    IsBusy = false;
                    IsSendingComment = false;
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Needs a comment to edit that still has its underlying post comment; its id picks the row
        /// that UpdateComment replaces.
        /// </summary>
        private async Task DoPostEditedComment(string comment)
        {
            try
            {
                if (CommentToEdit?.CommentPost == null)
                {
                    return;
                }

                var commentToSend = PrepareCommentForSending(comment);

                if (commentToSend == null)
                {
                    return;
                }

                if (!await UpdateComment(commentToSend, CommentToEdit.CommentPost.Id))
                {
                    IsBusy = false;
                    IsSendingComment = false;
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Normalizes the input, checks connectivity, marks the view busy and merges mentions into
        /// the text. Returns null when the send must not go on. Input that still equals the hint
        /// label is treated as empty text.
        /// </summary>
        private string PrepareCommentForSending(string newComment)
        {
            // NewComment is set before the connectivity check, so the typed text is kept even when
            // the send is refused.
            NewComment = newComment != ChatStrings.TxtInputTextHintLabel ? newComment : string.Empty;
            if (!ResilienceService.Instance.IsConnected)
            {
                IsBusy = false;
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error,
                    Ui.TxtNotConnectedLabel);
                return null;
            }

            IsBusy = true;
            IsSendingComment = true;
            // Cleared before each send; a failed moderation check may fill it again in the
            // response handlers.
            ReplaceBannedComment = string.Empty;

            string commentToSend;
            try
            {
                // Merges the mentions collected by the shared MentionBox into the text. A failure
                // resets the mention box and cancels the send with an info toast.
                commentToSend = NewComment.FillCommentWithMentions(MentionBox.Instance.UserMentions);
            }
            catch (Exception)
            {
                MentionBox.Instance.Reset();
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info,
                    PostStrings.FailedToAddMentions);
                IsBusy = false;
                IsSendingComment = false;
                return null;
            }

            return commentToSend;
        }

        private async void SendCommentFromFile(FileInfos fileInfos, bool isAudio = false)
        {
            if (fileInfos == null)
            {
                return;
            }
        }

        /// <summary>
        /// Reloads the post named in the message through PostService. A null lookup result keeps
        /// the current ThePost.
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
        /// hasSelectedPictures is true when nothing is selected or no image is selected yet. Only
        /// then is the chooser opened. For example, with one image already selected both flags are
        /// false, mediaTypeToSend stays Cancel, and nothing opens.
        /// </summary>
        private async Task DoShowMediaChooser()
        {
            bool hasSelectedPictures = false;
            if (SelectedMedias == null || !SelectedMedias.Where(m => m.ContentType == MediaContentTypeSdo.Image).Any())
            {
                hasSelectedPictures = true;
            }

            bool hasSelectedFiles = false;

            var mediaTypeToSend = MediaType.Cancel;

            if (hasSelectedPictures || (hasSelectedPictures && hasSelectedFiles))
            {
                var result = await NavigationService.Instance.Navigate<MediaChooserViewModel, MediaChooserViewModel.Navigation, MediaTypeNavigationResult>(new MediaChooserViewModel.Navigation(isPost: false, hasPictures: hasSelectedPictures, hasVideos: false, hasFiles: hasSelectedFiles));
                // A null navigation result is treated as Cancel.
                mediaTypeToSend = result?.Value ?? MediaType.Cancel;
            }
            else if (hasSelectedFiles)
            {
                mediaTypeToSend = MediaType.File;
            }

            // Maps the choice to the matching command. Cancel or any other value does nothing.
            switch (mediaTypeToSend)
            {
                case MediaType.TakePicture:
                    TakePictureCommand.Execute();
                    break;
                case MediaType.Pictures:
                    AddAttachmentCommand.Execute();
                    break;
                case MediaType.File:
                    ShowFilePickerCommand.Execute();
                    break;
            }
        }

        /// <summary>
        /// The picker call is not awaited. The chosen file arrives through the FileChosenFromPicker
        /// event wired in RegisterEvents, and the maximum size comes from the company feature
        /// settings.
        /// </summary>
        private void DoShowFilePicker()
        {
            XService.Instance.FilePickerClient.ShowFilePickerAsync(typeof(CommentViewModel), EltariaApp.Instance.CurrentCompanyParameters.FeaturesConfigurations.ChatDocumentMaxUploadSize.Value);
        }

        /// <summary>
        /// The picture taken arrives through the MediasChosenFromGallery event, like gallery picks.
        /// </summary>
        private void DoTakePicture()
        {
            XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(CommentViewModel), false, true);
        }

        private Task DoAddAttachment()
        {
            // Multi-select is allowed on Android and on iOS versions below 14. For example, an iOS
            // 15 device gets false here.
            bool isMultiSelectAllowed = (EltariaApp.Instance.CurrentDevice.IsIos && !EltariaApp.Instance.CurrentDevice.IsMinimumIOS14) || EltariaApp.Instance.CurrentDevice.IsDroid;
            XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(CommentViewModel), true, isMultiSelectAllowed);
            return Task.CompletedTask;
        }

        /// <summary>
        /// Opens the comment's images full screen from the first image, with download shown and
        /// delete and rotate hidden. ClosedPicker is set to false before navigating.
        /// </summary>
        private async Task DoShowImageGallery(CommentViewModel comment)
        {
            ClosedPicker = false;
            var parameters = new MediaGalleryParametersBuilder()
            .FullScreenOnly()
            .InitialIndex(0)
            .ShowDeleteButton(false)
            .ShowRotateButton(false)
            .ShowDownloadButton()
            .Build();
             await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation, MediaGalleryResult>(new MediaGalleryViewModel.Navigation(comment.Images, parameters: parameters));
        }
        
        /// <summary>
        /// On Android every handler is detached. On other platforms only the two messenger
        /// subscriptions are dropped, and the picker event handlers stay attached.
        /// </summary>
        protected void DoViewDestroy()
        {
            if (EltariaApp.Instance.CurrentDevice.IsDroid)
            {
                UnregisterEvents();
            }

            EltariaMvxMessenger.Instance.Unsubscribe<CommentDoneMessage>(ref _commentDoneSubscriptionToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ReportCommentCreationProgressMessage>(ref _reportCommentCreationSubscriptionToken);
        }
    }
