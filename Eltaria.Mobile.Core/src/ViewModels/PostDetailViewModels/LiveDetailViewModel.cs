/*
 * Drives the detail screen of a live-event post. It loads the post and its live info, decides
 * whether the player or the image shows, and keeps a paged comment list in step with messenger
 * events while the view is visible. PrepareImpl stores the navigation argument, and Initialize
 * reads it. It fetches the post, applies the live info to the bound properties, loads the first
 * comment page, then refetches the post with a forced refresh. ViewAppearing subscribes to
 * comment, watcher and live-state messages and reloads comments; ViewDisappeared drops those
 * subscriptions. Loading, incoming messages, sending and deleting all mutate the same Comments
 * collection.
 */
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post.Detail;
using Eltaria.DataObject.Post.Live;
using Eltaria.DataObject.MediaLibrary;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Comments;
using Eltaria.Mobile.Core.Messenging.SignalR;
using Eltaria.Mobile.Core.MessageBus.Messages.Live;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.PostComments;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Services.Tracking;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.Live;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.ReportContent;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Comments;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using static Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts.NewPostComment;
using static Eltaria.Mobile.Core.ViewModels.Medias.MediaGalleryViewModel;
using static Eltaria.Mobile.Core.ViewModels.Ugc.MediaChooserViewModel;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.SocialAction;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Mentions;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewModels
{
    public class LiveDetailViewModel : BaseViewModel<LiveDetailViewModel.Navigation>, IDeletePostCommentViewModel
    {
        #region Navigation
        /// <summary>
        /// Carries the live info into the screen. InitializeLogic later writes the refreshed live
        /// info back into this same object, so the instance is updated after navigation.
        /// </summary>
        public class Navigation
        {
            public PostSocLiveEventInfosSdo LiveInfos { get; set; }

            public Navigation(PostSocLiveEventInfosSdo liveInfos)
            {
                LiveInfos = liveInfos;
            }
        }
        #endregion

        #region Properties


        #region Live Feed UI Resources
        public string TxtSendCommentBtn => LiveStrings.TxtSendCommentBtn;
        public string TxtCommentPlaceholder => LiveStrings.TxtCommentPlaceholder;
        public string TxtNoCommentLabel => LiveStrings.TxtNoCommentLabel;

        private string _txtLive;
        public string TxtLive
        {
            get => _txtLive;
            set => SetProperty(ref _txtLive, value);
        }

        private bool _shouldDisplayLiveLabel;
        public bool ShouldDisplayLiveLabel
        {
            get => _shouldDisplayLiveLabel;
            set => SetProperty(ref _shouldDisplayLiveLabel, value);
        }

        /// <summary>
        /// Filled with the pending NewComment text when the server refuses a comment and the
        /// moderation check fails. Cleared at the start of each DoPostComment.
        /// </summary>
        private string _replaceBannedComment;
        public string ReplaceBannedComment
        {
            get => _replaceBannedComment;
            set => SetProperty(ref _replaceBannedComment, value);
        }

        /// <summary>
        /// Recomputed after each load, receive or delete that changes Comments.
        /// </summary>
        private bool _noComment = false;
        public bool NoComment
        {
            get => _noComment;
            set => SetProperty(ref _noComment, value);
        }

        /// <summary>
        /// The setter assigns directly rather than through SetProperty, so the change is raised and
        /// the label refreshed even when the same step is set again. A step not listed in the
        /// switch keeps the previous colour. Example: setting Live selects LiveStateColor, then
        /// SetLiveLabel shows the on-air label.
        /// </summary>
        private LiveEventStep _liveStep;
        public LiveEventStep LiveStep
        {
            get => _liveStep;
            set
            {
                _liveStep = value;
                switch (value)
                {
                    case LiveEventStep.Published:
                    case LiveEventStep.PreLive:
                        LiveStepColor = ThemeService.Instance.PreLiveStateColor;
                        break;

                    case LiveEventStep.Live:
                        LiveStepColor = ThemeService.Instance.LiveStateColor;
                        break;

                    case LiveEventStep.Ended:
                    case LiveEventStep.Replay:
                        LiveStepColor = ThemeService.Instance.LiveEndedStateColor;
                        break;
                }
                RaisePropertyChanged(() => LiveStep);

                SetLiveLabel();
            }
        }

        private string _liveStepColor;
        public string LiveStepColor
        {
            get => _liveStepColor;
            set { _liveStepColor = value; RaisePropertyChanged(() => LiveStepColor); }
        }

        /// <summary>
        /// Acts as a guard: DoLoadPreviousComments returns at once while a page request is still
        /// running.
        /// </summary>
        private bool _isLoadingPreviousComments;
        public bool IsLoadingPreviousComments
        {
            get => _isLoadingPreviousComments;
            set => SetProperty(ref _isLoadingPreviousComments, value);
        }

        private bool _isPlayerVisible;
        public bool IsPlayerVisible
        {
            get => _isPlayerVisible;
            set => SetProperty(ref _isPlayerVisible, value);
        }

        private bool _isImageVisible;
        public bool IsImageVisible
        {
            get => _isImageVisible;
            set => SetProperty(ref _isImageVisible, value);
        }

        /// <summary>
        /// Pulsed by OnLiveStateChanged, which sets it to the payload's flag and immediately back
        /// to false, so a bound view sees one true-to-false transition.
        /// </summary>
        private bool _shouldRefreshPlayer;
        public bool ShouldRefreshPlayer
        {
            get => _shouldRefreshPlayer;
            set => SetProperty(ref _shouldRefreshPlayer, value);
        }

        private string _newComment;
        public string NewComment
        {
            get => _newComment;
            set => SetProperty(ref _newComment, value);
        }

        private PostSocLiveEventInfosSdo _liveInfos;
        public PostSocLiveEventInfosSdo LiveInfos
        {
            get => _liveInfos;
            set => SetProperty(ref _liveInfos, value);
        }

        /// <summary>
        /// Newly sent or received comments go to index 0, while earlier pages from
        /// DoLoadPreviousComments are appended at the end. LoadComments replaces the whole
        /// instance.
        /// </summary>
        private MvxObservableCollection<CommentViewModel> _comments;
        public MvxObservableCollection<CommentViewModel> Comments
        {
            get => _comments;
            set => SetProperty(ref _comments, value);
        }

        private EltariaPostSdo _thePost;
        public EltariaPostSdo ThePost
        {
            get => _thePost;
            set => SetProperty(ref _thePost, value);
        }

        /// <summary>
        /// True when the original live URL contains the Microsoft Stream web host. It keeps the
        /// image visible during initialisation and makes DoShowMediaDetail open the URL in the
        /// browser.
        /// </summary>
        private bool _isMsStream;
        public bool IsMsStream
        {
            get => _isMsStream;
            set => SetProperty(ref _isMsStream, value);
        }

        private long _watchersNumber;
        public long WatchersNumber
        {
            get => _watchersNumber;
            set => SetProperty(ref _watchersNumber, value);
        }

        private bool _isLiveDescriptionVisible;
        public bool IsLiveDescriptionVisible
        {
            get => _isLiveDescriptionVisible;
            set => SetProperty(ref _isLiveDescriptionVisible, value);
        }

        private string _imageUrl;
        public string ImageUrl
        {
            get => _imageUrl;
            set => SetProperty(ref _imageUrl, value);
        }

        private bool _canComment;
        public bool CanComment
        {
            get => _canComment;
            set => SetProperty(ref _canComment, value);
        }

        private string _description;
        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        /// <summary>
        /// The setter raises ShouldDisplaySelectedMedias as well, but adding to or removing from
        /// the collection itself does not. DoRemoveSelectedImage therefore raises both names by
        /// hand.
        /// </summary>
        MvxObservableCollection<UploadImageViewModel> _selectedMedias;
        public MvxObservableCollection<UploadImageViewModel> SelectedMedias
        {
            get { return _selectedMedias; }
            set
            {
                _selectedMedias = value;
                RaisePropertyChanged(() => SelectedMedias);
                RaisePropertyChanged(() => ShouldDisplaySelectedMedias);
            }
        }

        private string _documentDownloadUrl;
        public string DocumentDownloadUrl
        {
            get { return _documentDownloadUrl; }
            set => SetProperty(ref _documentDownloadUrl, value);
        }

        bool _isSendingComment = false;
        public bool IsSendingComment
        {
            get => _isSendingComment;
            set => SetProperty(ref _isSendingComment, value);
        }

        private bool _closedPicker;
        public bool ClosedPicker
        {
            get => _closedPicker;
            set => SetProperty(ref _closedPicker, value);
        }

        /// <summary>
        /// The optimistic comment shown while a send is in progress. SendComment sometimes clears
        /// only the backing field, which drops the reference without raising a change notification.
        /// </summary>
        private CommentViewModel _temporaryComment;
        public CommentViewModel TemporaryComment
        {
            get => _temporaryComment;
            set
            {
                SetProperty(ref _temporaryComment, value);
            }
        }
        #endregion

		/// <summary>
		/// False both for a null collection and for an empty one.
		/// </summary>
		public bool ShouldDisplaySelectedMedias => SelectedMedias?.Any() == true;

        public bool CanSendImages => false;

        #endregion

        Navigation _navigation;
        /// <summary>
        /// Page counter for comment requests. It is reset to 1 by LoadComments and advanced by
        /// DoLoadPreviousComments.
        /// </summary>
        int _currentCommentPage = 1;
		/// <summary>
		/// -1 means the last page is not yet known. It is set to the last good page once a page
		/// request returns null.
		/// </summary>
		int _maxCommentPage = -1;

		/// <summary>
		/// Held so Subscribe and Unsubscribe can update them by ref, pairing each ViewAppearing
		/// with the matching ViewDisappeared.
		/// </summary>
		MvxSubscriptionToken _commentReceivedToken;
		MvxSubscriptionToken _commentDeletedToken;
        MvxSubscriptionToken _watchersChangedToken;
        MvxSubscriptionToken _liveStateChangedToken;

        /// <summary>
        /// Runs before Initialize. InitializeLogic does nothing live-related when this argument or
        /// its LiveInfos is null.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            _navigation = parameter;
        }

        #region Constructor
        public LiveDetailViewModel()
        {
            IsLiveDescriptionVisible = false;
        }

		public override async Task Initialize()
		{
			await InitializeLogic();
		}

        public override void ViewAppearing()
        {
            base.ViewAppearing();
            DoViewAppearing();
        }

        public override void ViewDisappeared()
        {
            base.ViewDisappeared();
            DoViewDisappeared();
        }

		/// <summary>
		/// Order matters here. UpdateLiveInfosProps must set LiveStep, IsMsStream and CanComment
		/// before the visibility and comment decisions below read them. The second, forced fetch
		/// updates step, chat permission and watcher count again. Visibility, description and image
		/// keep the values computed from the first fetch.
		/// </summary>
		private async Task InitializeLogic()
		{
            VideoPlayerParams = SetVideoPlayerParams();
            if (_navigation?.LiveInfos != null)
            {

                LiveInfos = _navigation.LiveInfos;

				if(LiveInfos != null)
				{
					// Plain fetch without forceRefresh. The forced refetch happens at the end of
					// this method.
					ThePost = await PostService.Instance.GetByIdAsync(LiveInfos.PotId, CancellationToken);
					UpdateLiveInfosProps();
				}

                // The player shows for Live, PreLive and Ended, and for Replay only when the post
                // reports a replay. Published never shows it. Example: Replay with HasReplay false
                // leaves IsPlayerVisible false, so the image is shown instead.
                IsPlayerVisible = LiveStep == LiveEventStep.Live
                    || LiveStep == LiveEventStep.PreLive
                    || (LiveStep == LiveEventStep.Replay && ThePost?.LiveInfos?.HasReplay == true)
                    || LiveStep == LiveEventStep.Ended;

                Description = ThePost?.DetailText();
                // A Microsoft Stream live keeps the image visible even when the player is visible
                // too.
                IsImageVisible = !IsPlayerVisible || IsMsStream;

                ImageUrl = ThePost?.GetImageUrl(MediaSize.Large);

                // CanComment was derived from DisableChat just above. With chat disabled, no
                // comments are loaded and the cached count is not touched.
                if (CanComment)
                {
                    await LoadComments();

                    // Persists the post with CommentNumber set to the size of the page just
                    // loaded.
                    await UpdateCache();
                }

                // If this returns null, LiveInfos and ThePost both become null.
                // UpdateLiveInfosProps then leaves every derived property as it was.
                var thePostRefresh = await PostService.Instance.GetByIdAsync(LiveInfos.PotId, CancellationToken, forceRefresh: true);
                _navigation.LiveInfos = LiveInfos = thePostRefresh?.LiveInfos;
                ThePost = thePostRefresh;
                UpdateLiveInfosProps();
            }

            IsSendingComment = false;
        }

        /// <summary>
        /// Copies the live info into the bound properties. The LiveStep assignment also updates the
        /// colour and label. A null LiveInfos changes nothing.
        /// </summary>
        private void UpdateLiveInfosProps()
        {
            if (LiveInfos != null)
            {
                LiveStep = LiveInfos.LiveEventStep;
                IsMsStream = LiveInfos.OriginalLiveUrl?.Contains("web.microsoftstream.com") == true;
                CanComment = !LiveInfos.DisableChat;
                WatchersNumber = LiveInfos.ConnectedUserCount;
            }
        }

        /// <summary>
        /// Subscriptions are renewed on every appearance. Comments are then reloaded on a
        /// background task that is not awaited, so anything received while the view was hidden
        /// shows up through that reload.
        /// </summary>
        void DoViewAppearing()
        {
            try
            {
                // Subscribe to signalR events

                EltariaMvxMessenger.Instance.Subscribe<CommentReceivedMessage>(ref _commentReceivedToken, OnCommentReceived);
                EltariaMvxMessenger.Instance.Subscribe<CommentDeletedMessage>(ref _commentDeletedToken, OnCommentDeleted);
                EltariaMvxMessenger.Instance.Subscribe<WatchersChangedMessage>(ref _watchersChangedToken, OnWatchersChanged);
                EltariaMvxMessenger.Instance.Subscribe<LiveStateChangedMessage>(ref _liveStateChangedToken, OnLiveStateChanged);

                if (CanComment)
                {
                    Task.Run(async () => await LoadComments());
                }
            }
            catch (Exception e) { ManageViewModelException(e); }
        }

        /// <summary>
        /// Mirrors DoViewAppearing, so no messenger callbacks reach this view model while its view
        /// is hidden.
        /// </summary>
        void DoViewDisappeared()
        {
            EltariaMvxMessenger.Instance.Unsubscribe<CommentReceivedMessage>(ref _commentReceivedToken);
            EltariaMvxMessenger.Instance.Unsubscribe<CommentDeletedMessage>(ref _commentDeletedToken);
            EltariaMvxMessenger.Instance.Unsubscribe<WatchersChangedMessage>(ref _watchersChangedToken);
            EltariaMvxMessenger.Instance.Unsubscribe<LiveStateChangedMessage>(ref _liveStateChangedToken);
        }

        /// <summary>
        /// Expects Comments to be set. A server comment either replaces the pending optimistic
        /// entry that matches it, or is inserted at the top unless a comment with the same Id is
        /// already listed. Its creation date is taken from the payload's EditedAt.
        /// </summary>
        void OnCommentReceived(CommentReceivedMessage message)
        {
            var commentToInsert = new EltariaPostDetailCommentSdo
            {
                Id = message.CommentPayload.Id,
                AuthorId = message.CommentPayload.Creator.Id,
                AuthorName = message.CommentPayload.Creator.DisplayName,
                CreationDate = message.CommentPayload.EditedAt,
                Text = message.CommentPayload.Text.DecodeHtml()
            };
            //try get index of already inserted comment
            int indexToUpdate = 0;
            bool isAlreadyInserted = false;

            foreach (CommentViewModel vm in Comments)
            {
                // A pending optimistic comment is recognised only by same author, identical text
                // and IsCommentLoading still set, because its Id is a local random Guid. The text
                // compared is the HTML-decoded one stored in the new comment.
                if (vm.CommentPost.AuthorId == message.CommentPayload.Creator.Id && vm.Message == commentToInsert.Text && vm.IsCommentLoading)
                {
                    // The slot of the matching pending comment, which is replaced in place below.
                    indexToUpdate = Comments.IndexOf(vm);
                    isAlreadyInserted = true;
                    break;
                }
            }

            if (isAlreadyInserted)
            {
                // The new view model keeps the temporary comment's position but carries the server
                // Id, so later deletions by Id can find it.
                Comments[indexToUpdate] = new CommentViewModel(commentToInsert, this);
            }
            else
            {
                var commentToInsertVm = new CommentViewModel(commentToInsert, this);
                // Skips an Id that is already present, for example when a reload already brought
                // the comment in.
                var commentOnlineOrInsertedInProgress = Comments.FirstOrDefault(cm => cm.CommentPost.Id == commentToInsert.Id);
                if (commentOnlineOrInsertedInProgress == null)
                {
                    Comments.Insert(0, commentToInsertVm);
                }

                // Published whenever no pending entry matched, even when the duplicate check above
                // skipped the insert.
                EltariaMvxMessenger.Instance.Publish(new ScrollViewToLastCommentMessage(this, message.CommentPayload.Text, message.CommentPayload.Creator.Id));
            }

			// The negation applies to the nullable Any() result. With a null Comments, !null is
			// null and null == true is false, so NoComment ends up false. LoadComments, by
			// contrast, yields true in that case.
			NoComment = !Comments?.Any() == true;
		}

        /// <summary>
        /// Removes the first comment whose Id matches. An unknown Id only recomputes NoComment. A
        /// null Comments would throw in FirstOrDefault.
        /// </summary>
        void OnCommentDeleted(CommentDeletedMessage message)
        {
			var comment = Comments.FirstOrDefault(c => c.CommentPost.Id == message.Id);

            if (comment != null)
            {
                Comments.Remove(comment);
            }

			NoComment = !Comments?.Any() == true;
		}

        void OnWatchersChanged(WatchersChangedMessage message)
        {
            WatchersNumber = message.Count;
        }

        /// <summary>
        /// Async void, so anything thrown here is not returned to a caller. Player visibility
        /// follows the same rule as InitializeLogic. Here, though, the image is simply the inverse
        /// of the player, without the Microsoft Stream exception.
        /// </summary>
        async void OnLiveStateChanged(LiveStateChangedMessage message)
        {
                LiveStep = message.LivePayload.NewState;

                IsPlayerVisible = LiveStep == LiveEventStep.Live
                    || LiveStep == LiveEventStep.PreLive
                    || (LiveStep == LiveEventStep.Replay && ThePost?.LiveInfos?.HasReplay == true)
                    || LiveStep == LiveEventStep.Ended;

                IsImageVisible = !IsPlayerVisible;


                if (message.LivePayload.ShouldRefreshPlayerOnLiveStart)
                {
                    // Random.Next(5, 10) excludes 10, so the wait is a whole number of seconds
                    // from 5 to 9, e.g. 7 gives 7000 ms.
                    await Task.Delay(new Random().Next(5, 10) * 1000);
                }
                // When the flag is true, the view sees true then false. When it is false, both
                // assignments leave the property unchanged and nothing is raised.
                ShouldRefreshPlayer = message.LivePayload.ShouldRefreshPlayerOnLiveStart;
                ShouldRefreshPlayer = false;            

        }

        /// <summary>
        /// Writes the number of comments currently loaded into the post and saves it through
        /// PostService. That number covers only the pages loaded so far, not a server total.
        /// Returns a completed task when there is no post.
        /// </summary>
        public Task UpdateCache()
        {
            if (ThePost == null) return Task.CompletedTask;

            if (Comments != null)
            {
                ThePost.CommentNumber = Comments.Count;
            }

            return PostService.Instance.UpdateAsync(ThePost);
        }
        #endregion

        /// <summary>
        /// Always restarts at page 1 with a page size of 20 and replaces the whole collection. A
        /// null result yields an empty collection. _maxCommentPage is left as it was. Requires
        /// ThePost to be set.
        /// </summary>
        async Task LoadComments()
        {
            _currentCommentPage = 1;
            var comments = await PostCommentService.Instance.GetPostCommentsAsync(ThePost.Id, 20, true, _currentCommentPage, CancellationToken);

            var vm = comments?.Safe().Select(c => new CommentViewModel(c, this)).ToList();
            Comments = vm != null ? new SocObservableCollection<CommentViewModel>(vm) : new SocObservableCollection<CommentViewModel>();

            NoComment = Comments?.Any() != true;
        }

        /// <summary>
        /// Returns true when the text comment was accepted, or when a media comment was handed off
        /// for upload. Returns false when the server refused it or an exception occurred. The
        /// loading overlay is raised only on iOS.
        /// </summary>
        async Task<bool> SendComment(string comment)
        {
            try
            {

                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    IsLoading = true;
                }

                var postComment = new NewPostComment
                {
                    CommentContent = comment,
                    PostId = ThePost.Id,
                    PscId = ThePost.PostSocContentId,
                    ChannelId = TrackingService.Instance.ChannelNavigationTracker,
                    Context = TrackingService.Instance.ActionContext
                };

                // Gets a fresh random Id, so it can never equal the server Id. OnCommentReceived
                // matches it instead by author, text and its IsCommentLoading flag.
                var tempComment = new EltariaPostDetailCommentSdo
                {
                    Id = Guid.NewGuid(),
                    AuthorId = EltariaApp.Instance.CurrentUserProfile.User.Id,
                    AuthorName = EltariaApp.Instance.CurrentUserProfile.User.DisplayName,
                    CreationDate = DateTime.Now,
                    Text = comment
                };

                if (Comments == null) Comments = new SocObservableCollection<CommentViewModel>();

                TemporaryComment = new CommentViewModel(tempComment, this);
                TemporaryComment.IsUploading = true;
                TemporaryComment.IsCommentLoading = true;
                TemporaryComment.ProgressPercentage = 0;

                // Text-only path: the request is sent here and awaited. The media path below hands
                // the request off through a message.
                if (SelectedMedias == null || !SelectedMedias.Any())
                {
                    //inserting comment waiting for server response
                    Comments.Insert(0, TemporaryComment);
                    await RaisePropertyChanged(() => Comments);

                    var response = await PostCommentService.Instance.AddCommentAsync(postComment);

                    //hide spinner on server response
                    if (response == null || !response.Success)
                    {
                        // On failure, the optimistic entry is removed and NewComment is kept, so
                        // the user's text stays in the entry. A null response is passed on to the
                        // moderation check as it is.
                        Comments.Remove(TemporaryComment);
                        _temporaryComment = null;

                        var isModSuccess = await ModerationHelper.CheckModerationComment(response, response?.BadTermsHtml);

                        //moderation check not passed
                        if (!isModSuccess)
                            ReplaceBannedComment = NewComment;

                        IsLoading = false;
                        return false;
                    }
                    // The entry and the mention box are cleared only after the server accepted the
                    // comment.
                    NewComment = string.Empty;
                    MentionBox.Instance.Reset();
                    _temporaryComment = null;
                }
                else
                {
                    // In the media path, the entry is cleared before the upload result is known.
                    NewComment = string.Empty;
                    MentionBox.Instance.Reset();

                    // The pending comment displays the chosen images. It stays in the loading
                    // state until a matching received comment replaces it.
                    TemporaryComment.Images = SelectedMedias.ToList();
                    Comments.Insert(0, TemporaryComment);

                    // The actual post with the medias is left to whoever handles
                    // SendCommentMediasMessage.
                    EltariaMvxMessenger.Instance.Publish(new SendCommentMediasMessage(this, SelectedMedias, postComment));
                }

                // Assigning through the setter also raises ShouldDisplaySelectedMedias, hiding the
                // preview strip.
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

        #region Commands
        /// <summary>
        /// For a Microsoft Stream live with the player shown, this opens the original URL in a
        /// browser. Otherwise it opens the post's large image in the media viewer, or does nothing
        /// when there is no post.
        /// </summary>
        Task DoShowMediaDetail()
		{
            if (IsMsStream && IsPlayerVisible)
            {
                CrossPlugins.XService.Instance.WebBrowser.ShowWebPage(LiveInfos.OriginalLiveUrl);
                return Task.CompletedTask;
            }
            else if (ThePost != null)
            {
                return NavigationService.Instance.Navigate<MediaDetailViewModel, MediaDetailViewModel.MediaNavigation>(MediaDetailViewModel.MediaNavigation.Create(ThePost.GetImageUrl(MediaSize.Large)));
            }

            return Task.CompletedTask;
        }

        public event EventHandler MentionsCleaned;

        /// <summary>
        /// When offline, it shows a toast and returns without setting IsSendingComment. When
        /// mention filling throws, it resets the mention box, shows an error toast and returns. The
        /// bool result of SendComment is not used.
        /// </summary>
        async Task DoPostComment()
        {
            try
            {
                if (!ResilienceService.Instance.IsConnected)
                {
                    IsBusy = false;
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.ConnectionLost, Ui.TxtNotConnectedLabel, MvxMsgToast.ToastLength.Long);
                    return;
                }

                IsBusy = true;
                IsSendingComment = true;
                ReplaceBannedComment = string.Empty;

                var userMentions = MentionBox.Instance.UserMentions;

                string fillComment;

                try
                {
                    fillComment = FillCommentWithMentions(NewComment, userMentions);
                }
                catch (Exception)
                {
                    MentionBox.Instance.Reset();

                    var txt = PostStrings.FailedToAddMentions;
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, txt, MvxMsgToast.ToastLength.Long);

                    IsBusy = false;
                    IsSendingComment = false;
                    return;
                }

                await SendComment(fillComment);

                // Busy flags are reset once the send has ended, whether it succeeded or failed.
                IsBusy = false;
                IsSendingComment = false;
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        /// <summary>
        /// Replaces each mention's span in the typed text with its mention value, processing
        /// mentions in StartIndex order. EndIndex is inclusive, so the length is EndIndex -
        /// StartIndex + 1.
        /// </summary>
        string FillCommentWithMentions(string comment, IList<UserMention> userMentions)
        {
            //decodedComment contains the text entered in the comment entry
            var decodedComment = new StringBuilder(comment);

            //spots contains the list of all mentions in the comment string
            var spots = userMentions.OrderBy(u => u.StartIndex).ToList();

            //Iterate on each mention to replace it in the comment
            foreach (var mention in spots)
            {
                var length = mention.EndIndex - mention.StartIndex + 1;

                // Copies the span from the original comment. It throws when the span runs past the
                // end of the comment. DoPostComment catches that and shows its error toast.
                var builder = new StringBuilder(comment, mention.StartIndex, length, length);

                // The search window in the growing text starts at StartIndex plus 46 times the
                // mention's rank. Example: the second mention with StartIndex 10 and EndIndex 14
                // is sought in the window from 56 with length 5. Text outside that window is not
                // replaced.
                decodedComment.Replace(builder.ToString(), mention.Mention, mention.StartIndex + 46 * spots.IndexOf(mention), length);
            }

            return decodedComment.ToString();
        }
        async void SendCommentFromFile(FileInfos fileInfos, bool isAudio)
        {
            try
            {
                if (fileInfos == null)
                {
                    return;
                }

            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        /// <summary>
        /// When offline, it shows a toast and returns. Otherwise the comment is removed locally
        /// before the server call, and the call's outcome is not inspected. A later
        /// CommentDeletedMessage for the same Id then finds nothing to remove.
        /// </summary>
        async Task DoDeletePostComment(CommentViewModel commentVm)
        {
            #region Check connexion
            if (!ResilienceService.Instance.IsConnected)
            {
                IsBusy = false;
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.ConnectionLost, Ui.TxtNotConnectedLabel, MvxMsgToast.ToastLength.Long);
                return;
            }
            #endregion

            #region Delete
            IsBusy = true;
            if (commentVm != null && Comments != null)
            {
                Comments.Remove(commentVm);
                var deleteAction = new DeletePostCommentAction
                {
                    CommentId = commentVm.CommentPost.Id,
                    PscId = ThePost.PostSocContentId
                };
                await PostCommentService.Instance.DeletePostCommentAsync(deleteAction);
            }

            IsBusy = false;

            #endregion
        }
        /// <summary>
        /// The action sheet opens only for comments the user may delete. For any other comment the
        /// command does nothing.
        /// </summary>
        Task DoShowActionSheetCommand(CommentViewModel commentVm)
        {
            if (commentVm.CanUserDeleteComment)
            {
                return NavigationService.Instance.Navigate<LiveCommentActionSheetViewModel, LiveCommentActionSheetViewModel.Navigation>(LiveCommentActionSheetViewModel.Navigation.Create(commentVm));
            }

            return Task.CompletedTask;            
        }

		/// <summary>
		/// It returns early while a request is running, or once the known last page has been
		/// reached. A null page steps the counter back and records it as the last page. Example:
		/// with three pages, asking for page 4 returns null, so current and max both become 3 and
		/// later calls return immediately.
		/// </summary>
		async Task DoLoadPreviousComments()
		{
			try
			{
				if (IsLoadingPreviousComments == true || (_maxCommentPage != -1 && _maxCommentPage == _currentCommentPage)) return;

				IsLoadingPreviousComments = true;
				_currentCommentPage++;

				var comments = await PostCommentService.Instance.GetPostCommentsAsync(ThePost.Id, 20, true, _currentCommentPage, CancellationToken);

				if (comments != null)
				{
					var vm = comments != null ? comments.Safe().Select(c => new CommentViewModel(c, this)).ToList() : null;
					// Older pages go to the end of the list, below the newer comments already
					// shown.
					Comments.AddRange(vm);

					NoComment = Comments?.Any() != true;
				}
				else
				{
					_currentCommentPage--;
					_maxCommentPage = _currentCommentPage;
				}

				IsLoadingPreviousComments = false;
			}
			catch (Exception e)
			{
                AppLogger.Instance.TrackException(e);
			}
		}

		public Task DoShowLiveDescription()
		{
			IsLiveDescriptionVisible = !IsLiveDescriptionVisible;

			return Task.CompletedTask;
        }

        /// <summary>
        /// Joins only when live info exists and is not deactivated. Capacity check example: with
        /// MaximumNbUsers 100 and ConnectedUserCount 100, 101 &gt; 100, so a non-admin sees the
        /// dialog and the screen closes. An admin joins anyway. So does a user whose profile is
        /// null, because null == false is false.
        /// </summary>
        async Task DoJoinLiveCommand()
        {
            try
            {
                if(LiveInfos != null && LiveInfos.LiveState != LiveStateSdo.Deactivated)
                {
                    if(LiveInfos.ConnectedUserCount + 1 > LiveInfos.MaximumNbUsers)
                    {
                        if(EltariaApp.Instance.CurrentUserProfile?.IsAdmin == false)
                        {
                            await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(new GenericConfirmRemoveViewModel.Navigation(LiveStrings.TxtTooManyUsersOnLive, Ui.TxtOkLabel, false, true));

                            await Close();
                            return;
                        }
                    }

                    await SignalRService.Instance.JoinPost(LiveInfos.PotId);
                }
            }
            catch (Exception e)
            {
                // Failures are logged with the post id and the view model's type name instead of
                // being shown to the user.
                AppLogger.Instance.TrackException(e, new Dictionary<string, string>
                {
                    { "LivePostId", LiveInfos.PotId.ToString() },
                    { "ViewModel", GetType().Name }
                });
            }
        }

        /// <summary>
        /// Returns the service task unawaited. The catch sees only exceptions thrown synchronously
        /// by LeavePost; a fault inside the returned task reaches the command that awaits it.
        /// </summary>
        Task DoLeaveLiveCommand()
        {
            try
            {
                if(LiveInfos == null)
                {
                    return Task.CompletedTask;
                }

                return SignalRService.Instance.LeavePost(LiveInfos.PotId);
            }
            catch (Exception e)
            {
                AppLogger.Instance.TrackException(e, new Dictionary<string, string>
                {
                    { "LivePostId", LiveInfos.PotId.ToString() },
                    { "ViewModel", GetType().Name }
                });

                return Task.CompletedTask;
            }
        }


        Task DoCopyMessage(CommentViewModel message)
        {
            // The toast is sent before the clipboard write has completed.
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, ChatStrings.TxtMessageCopiedLabel, MvxMsgToast.ToastLength.Long);
            return Clipboard.SetTextAsync(message.Message);
        }

        async Task DoReportContent(CommentViewModel commentVm)
        {
            if (commentVm?.CommentPost == null) return;

            // Blocking is offered only when the comment's author is not the current user.
            await NavigationService.Instance.Navigate<ReportActionSheetViewModel, ReportActionSheetViewModel.Navigation>(new ReportActionSheetViewModel.Navigation(DataObject.Abuse.AbusiveContentType.Comment)
            {
                UserId = commentVm.CommentPost.AuthorId,
                CommentId = commentVm.CommentPost.Id,
                CanBlock = commentVm.CommentPost.AuthorId != EltariaApp.Instance.CurrentUserProfile.User.Id
            });
        }

        /// <summary>
        /// Does nothing when the company parameters disable user pages. On iOS, this screen is
        /// closed before the profile is shown.
        /// </summary>
        async Task DoShowUserDetail(Guid? userId)
        {
            if (!EltariaApp.Instance.CurrentCompanyParameters.IsUserDetailPageEnabled) return;
            if (EltariaApp.Instance.CurrentDevice.IsIos) await NavigationService.Instance.Close(this);
            await UserProfileService.Instance.ShowUserProfile(userId);
        }
        
        /// <summary>
        /// Opens the comment's images full screen from the first one, with download enabled and
        /// delete and rotate disabled. The gallery result is not used.
        /// </summary>
        async Task DoShowImageGallery(CommentViewModel comment)
        {
            ClosedPicker = false;
            await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation, MediaGalleryResult>(
                new MediaGalleryViewModel.Navigation(comment.Images,
                                                        (UploadVideoViewModel)null,
                                                        new MediaGalleryParametersBuilder()
                                                            .FullScreenOnly(true)
                                                            .InitialIndex(0)
                                                            .ShowDeleteButton(false)
                                                            .ShowRotateButton(false)
                                                            .ShowDownloadButton(true)
                                                            .Build())
                );
        }

		/// <summary>
		/// Removing an item does not raise change notifications for these properties, so both are
		/// raised here. A null SelectedMedias throws and is handled by ManageViewModelException.
		/// </summary>
		void DoRemoveSelectedImage(UploadImageViewModel imageViewModel)
		{
			try
			{
				SelectedMedias.Remove(imageViewModel);

				RaisePropertyChanged(() => SelectedMedias);
				RaisePropertyChanged(() => ShouldDisplaySelectedMedias);
			}
			catch (Exception e)
			{
				ManageViewModelException(e);
			}
		}

		/// <summary>
		/// Previews a single selected image with the same gallery settings used for comment images.
		/// </summary>
		async Task DoShowSelectedMediaImage(UploadImageViewModel image)
		{
			var navigationMedias = new MediaGalleryViewModel.Navigation(new List<UploadImageViewModel>() { image }, (UploadVideoViewModel)null,
							   new MediaGalleryParametersBuilder()
								 .FullScreenOnly(true)
								 .InitialIndex(0)
								 .ShowDeleteButton(false)
								 .ShowRotateButton(false)
								 .ShowDownloadButton(true)
								 .Build());

			await NavigationService.Instance.Navigate<MediaGalleryViewModel, MediaGalleryViewModel.Navigation, MediaGalleryResult>(navigationMedias);
		}

		/// <summary>
		/// The chooser opens only when no image is already selected. Once one is selected,
		/// mediaType stays Cancel and the switch does nothing. A null or cancelled chooser result
		/// also ends as Cancel.
		/// </summary>
		async Task DoShowMediaChooser()
        {
            var mustOpenImageChooser = false;
            if (SelectedMedias == null || !SelectedMedias.Any(m => m.ContentType == MediaContentTypeSdo.Image))
            {
                mustOpenImageChooser = true;
            }

            var mustOpenFileChooser = false;

			var mediaType = MediaType.Cancel;
			if (mustOpenImageChooser || (mustOpenImageChooser && mustOpenFileChooser))
			{
				mediaType = (await NavigationService.Instance.Navigate<MediaChooserViewModel, MediaChooserViewModel.Navigation, MediaTypeNavigationResult>(new MediaChooserViewModel.Navigation(
					false,
					mustOpenImageChooser,
					false,
					mustOpenFileChooser,
					false)))?.Value ?? MediaType.Cancel;
			}
			else if (mustOpenFileChooser)
			{
				mediaType = MediaType.File;
			}

			switch (mediaType)
			{
				case MediaType.TakePicture: TakePictureCommand.Execute(); break;
				case MediaType.Pictures: AddAttachmentCommand.Execute(); break;
				case MediaType.File: ShowFilePickerCommand.Execute(); break;
			}
		}
        #endregion

        #region Default Commands

        /// <summary>
        /// Each of these getters builds a new command instance on every read.
        /// </summary>
        public IMvxAsyncCommand<CommentViewModel> ReportContentCommand => new MvxAsyncCommand<CommentViewModel>(DoReportContent);
        public IMvxAsyncCommand<CommentViewModel> CopyMessageCommand => new MvxAsyncCommand<CommentViewModel>(DoCopyMessage);

        public IMvxAsyncCommand ShowMediaDetailCommand => new MvxAsyncCommand(DoShowMediaDetail);

        public IMvxAsyncCommand PostCommentCommand => new MvxAsyncCommand(DoPostComment);

        public IMvxAsyncCommand<CommentViewModel> DeletePostCommentCommand => new MvxAsyncCommand<CommentViewModel>(DoDeletePostComment);
        public IMvxAsyncCommand<CommentViewModel> ShowActionSheetCommand => new MvxAsyncCommand<CommentViewModel>(DoShowActionSheetCommand);

        public IMvxAsyncCommand LoadPreviousComments => new MvxAsyncCommand(DoLoadPreviousComments);

        public IMvxAsyncCommand ShowLiveDescriptionCommand => new MvxAsyncCommand(DoShowLiveDescription);

        public IMvxAsyncCommand JoinLiveCommand => new MvxAsyncCommand(DoJoinLiveCommand);

        public IMvxAsyncCommand LeaveLiveCommand => new MvxAsyncCommand(DoLeaveLiveCommand);

        public IMvxAsyncCommand<Guid?> ShowUserDetailCommand => new MvxAsyncCommand<Guid?>(DoShowUserDetail);

        public IMvxAsyncCommand<CommentViewModel> ShowImageGalleryCommand => new MvxAsyncCommand<CommentViewModel>(DoShowImageGallery);
		public IMvxCommand<UploadImageViewModel> RemoveSelectedImageCommand => new MvxCommand<UploadImageViewModel>(DoRemoveSelectedImage);
		public IMvxAsyncCommand<UploadImageViewModel> ShowSelectedMediaImage => new MvxAsyncCommand<UploadImageViewModel>(DoShowSelectedMediaImage);

		public IMvxAsyncCommand ShowMediaChooserCommand => new MvxAsyncCommand(DoShowMediaChooser);

        public IMvxCommand ShowFilePickerCommand => new MvxCommand(DoShowFilePicker);

        void DoShowFilePicker()
        {
            // Reading .Value on the nullable size limit throws when the company configuration has
            // no value.
            CrossPlugins.XService.Instance.FilePickerClient.ShowFilePickerAsync(typeof(CommentViewModel), EltariaApp.Instance.CurrentCompanyParameters.FeaturesConfigurations.ChatDocumentMaxUploadSize.Value);
        }

        public IMvxCommand TakePictureCommand => new MvxCommand(DoTakePicture);

        void DoTakePicture()
        {
            CrossPlugins.XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(CommentViewModel), false, true, false, 0);
        }

		public IMvxAsyncCommand AddAttachmentCommand => new MvxAsyncCommand(DoAddAttachment);

		/// <summary>
		/// The image-only picker is used on Android and on iOS versions below 14.
		/// </summary>
		Task DoAddAttachment()
		{
			var isOnlyImagePickerEnabled = (EltariaApp.Instance.CurrentDevice.IsIos && !EltariaApp.Instance.CurrentDevice.IsMinimumIOS14) || EltariaApp.Instance.CurrentDevice.IsDroid;
			CrossPlugins.XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(CommentViewModel), true, isOnlyImagePickerEnabled);
			return Task.CompletedTask;
		}
		#endregion

		/// <summary>
		/// Replay, like any other step not listed, hides the label. It still shows the ended colour
		/// chosen in the LiveStep setter.
		/// </summary>
		private void SetLiveLabel()
        {
            switch (LiveStep)
            {
                case LiveEventStep.Live:
                    TxtLive = LiveStrings.TxtLiveStepOnAirLabel;
                    ShouldDisplayLiveLabel = true;
                    break;
                case LiveEventStep.Published or LiveEventStep.PreLive:
                    TxtLive = LiveStrings.TxtLiveStepIncomingLabel;
                    ShouldDisplayLiveLabel = true;
                    break;
                case LiveEventStep.Ended:
                    TxtLive = LiveStrings.TxtLiveStepEndedLabel;
                    ShouldDisplayLiveLabel = true;
                    break;

                default:
                    ShouldDisplayLiveLabel = false;
                    break;
            }
        }
    }
}
