/*
 * Drives the chat room detail screen. It is seeded from a Navigation object and lets the user
 * rename, mute, leave, add members to, act on members of, and change the picture of a room.
 * Changes go back to the opening screen as a Result. PrepareImpl stores the Navigation, Initialize
 * copies it into bindable properties and hooks the shared gallery client, ViewCreated subscribes
 * to chat bus updates, and ViewDestroy undoes both. Actions that succeed lazily create the shared
 * _result field and fill it. On destroy, the close task completes with that result, or is canceled
 * when no action recorded one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reactive.Disposables;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using Renlaro.ZalreTix.WebAPI.PCL.Interface.ApiResponses;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using PhoneNumbers;
using Polly;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.DataObject.WebAPI.ApiResponses.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Image;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Medias;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Chat
{
    /// <summary>
    /// Navigation is the input handed over by the opening screen, and Result is the value that
    /// screen's close task completes with.
    /// </summary>
    public class ChatRoomDetailViewModel : BaseViewModel<ChatRoomDetailViewModel.Navigation, ChatRoomDetailViewModel.Result>, ICancelImagePickingViewModel
    {
        private bool _isMuted;
        private int _totalUsers;
        private bool _isManagedRoom;
        private PagingItemSdo _participantsPagingInfos;
        private RoomConversationTypeSdo _conversationType;
        private Guid _roomId;
        private bool _hasRoomChanged;
        private DateTime _lastActivityDate;
        private string _roomName;
        private MvxObservableCollection<ChatRoomDetailParticipantViewModel> _participants;
        private UploadImageViewModel _roomPicture;
        private bool _isUploadInProgress;
        private bool _didLeaveRoom;
        private RoomEncryptionTypeSdo _encryptionType;
        private bool _isEncryptedRoom;
        private bool _isAdmin;
        /// <summary>
        /// Holds the chat bus subscriptions made in ViewCreated. It is null until the first
        /// registration and is set back to null after unregistering, so each view lifetime gets a
        /// fresh container; an already disposed CompositeDisposable would dispose anything added to
        /// it at once.
        /// </summary>
        private CompositeDisposable _chatMessageBusDisposable;
        /// <summary>
        /// Built lazily by the first action that records a change and reused by later ones, so one
        /// Result accumulates every change. It stays null when nothing was recorded, which makes
        /// DoViewDestroy cancel the close task instead of completing it.
        /// </summary>
        private Result _result;

        /// <summary>
        /// Exposes the base RaisePropertyChanged as an awaitable task, so async handlers can wait
        /// until bindings are notified before their next step, such as sending a picture change to
        /// the server.
        /// </summary>
        public Task SocRaisePropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            return base.RaisePropertyChanged(propertyExpression);
        }

        #region properties

        public bool IsMuted
        {
            set => SetProperty(ref _isMuted, value);
            get => _isMuted;
        }

        /// <summary>
        /// Assigns and notifies without an equality check, and also refreshes the member label and
        /// the two permissions that are computed from the count.
        /// </summary>
        public int TotalUsers
        {
            set
            {
                _totalUsers = value;
                RaisePropertyChanged(() => TotalUsers);
                RaisePropertyChanged(() => ParticipantsLabel);
                RaisePropertyChanged(() => CanLeaveRoom);
                RaisePropertyChanged(() => CanAddUsers);
            }
            get => _totalUsers;
        }

        /// <summary>
        /// Managed state feeds both CanAddUsers and CanLeaveRoom, but only CanAddUsers is re-raised
        /// here.
        /// </summary>
        public bool IsManagedRoom
        {
            set
            {
                SetProperty(ref _isManagedRoom, value);
                RaisePropertyChanged(() => CanAddUsers);
            }
            get => _isManagedRoom;
        }

        public PagingItemSdo ParticipantsPagingInfos
        {
            set
            {
                _participantsPagingInfos = value;
                RaisePropertyChanged(() => ParticipantsPagingInfos);
            }
            get => _participantsPagingInfos;
        }

        /// <summary>
        /// Changing the conversation type re-raises the two edit permissions that depend on it.
        /// </summary>
        public RoomConversationTypeSdo ConversationType
        {
            set
            {
                SetProperty(ref _conversationType, value);
                RaisePropertyChanged(() => CanChangePicture);
                RaisePropertyChanged(() => CanChangeRoomName);
            }
            get => _conversationType;
        }

        public Guid RoomId
        {
            set => SetProperty(ref _roomId, value);
            get => _roomId;
        }

        public bool HasRoomChanged
        {
            set => SetProperty(ref _hasRoomChanged, value);
            get => _hasRoomChanged;
        }

        public DateTime LastActivityDate
        {
            set
            {
                SetProperty(ref _lastActivityDate, value);
                RaisePropertyChanged(() => LastActivityDateLabel);
            }
            get => _lastActivityDate;
        }

        /// <summary>
        /// DateTime.MinValue marks an unknown activity date and yields an empty label. Any other
        /// value is rendered as relative time in the local zone through TimeAgoLocal and inserted
        /// into the localized format string.
        /// </summary>
        public string LastActivityDateLabel
        {
            get
            {
                if (LastActivityDate != DateTime.MinValue)
                {
                    return string.Format(ChatStrings.TxtLastActivityLabel, LastActivityDate.TimeAgoLocal());
                }

                return string.Empty;
            }
        }

        public string RoomName
        {
            set => SetProperty(ref _roomName, value);
            get => _roomName;
        }

        /// <summary>
        /// Replacing the collection refreshes the member label and permissions. Adding or removing
        /// items only raises the collection's own change events, which is why DoShowAddUsers
        /// adjusts TotalUsers separately.
        /// </summary>
        public MvxObservableCollection<ChatRoomDetailParticipantViewModel> Participants
        {
            set
            {
                SetProperty(ref _participants, value);
                RaisePropertyChanged(() => ParticipantsLabel);
                RaisePropertyChanged(() => CanLeaveRoom);
                RaisePropertyChanged(() => CanAddUsers);
            }
            get => _participants;
        }

        /// <summary>
        /// Null after the picture is removed, which is why code reading Image from it uses the
        /// null-conditional operator.
        /// </summary>
        public UploadImageViewModel RoomPicture
        {
            set
            {
                _roomPicture = value;
                RaisePropertyChanged(() => RoomPicture);
            }
            get => _roomPicture;
        }

        /// <summary>
        /// Is on progress for media upload
        /// </summary>
        public bool IsUploadInProgress
        {
            get => _isUploadInProgress;
            private set
            {
                _isUploadInProgress = value;
                RaisePropertyChanged(() => IsUploadInProgress);
            }
        }

        public bool DidLeaveRoom
        {
            private set
            {
                _didLeaveRoom = value;
                RaisePropertyChanged(() => DidLeaveRoom);
            }
            get => _didLeaveRoom;
        }

        /// <summary>
        /// Only ClearText rooms can get new members, so a change here re-raises CanAddUsers.
        /// </summary>
        public RoomEncryptionTypeSdo EncryptionType
        {
            set
            {
                SetProperty(ref _encryptionType, value);
                RaisePropertyChanged(() => CanAddUsers);
            }
            get => _encryptionType;
        }

        public bool IsEncryptedRoom
        {
            set
            {
                SetProperty(ref _isEncryptedRoom, value);
                RaisePropertyChanged(() => IsEncryptedRoom);
            }
            get => _isEncryptedRoom;
        }

        public bool IsAdmin
        {
            set => SetProperty(ref _isAdmin, value);
            get => _isAdmin;
        }

        #endregion

        #region derived properties

        public string ParticipantsLabel
        {
            get => string.Format(ChatStrings.TxtMembersLabel, TotalUsers);
        }

        /// <summary>
        /// Renaming and changing the picture both need admin rights and are refused for Group
        /// conversations.
        /// </summary>
        public bool CanChangeRoomName => ConversationType != RoomConversationTypeSdo.Group && IsAdmin;

        public bool CanChangePicture => ConversationType != RoomConversationTypeSdo.Group && IsAdmin;

        /// <summary>
        /// With 3 or more users, leaving is allowed. With TotalUsers = 2 it is allowed only when
        /// the room is managed, so an unmanaged two-person room gives false.
        /// </summary>
        public bool CanLeaveRoom => TotalUsers > 2
                                    || IsManagedRoom;

        /// <summary>
        /// All four conditions must hold: unmanaged, clear-text encryption, admin, and a count
        /// strictly below the company's configured per-room maximum. With a maximum of 10, a room
        /// of 9 may add users but a room of 10 may not.
        /// </summary>
        public bool CanAddUsers
        {
            get
            {
                if (!IsManagedRoom 
                    && EncryptionType == RoomEncryptionTypeSdo.ClearText
                    && TotalUsers < EltariaApp.Instance.CurrentCompanyParameters.FeaturesConfigurations.ChatMaxParticipantsPerRoom
                    && IsAdmin)
                {
                    return true;
                }

                return false;
            }
        }

        #endregion

        #region commands

        /// <summary>
        /// Each command getter builds a new command instance on every read. No can-execute
        /// predicate is supplied, so the handlers check permissions themselves.
        /// </summary>
        public IMvxAsyncCommand RemoveRoomImageCommand
        {
            get { return new MvxAsyncCommand(DoRemoveRoomImage); }
        }

        public IMvxAsyncCommand LeaveRoomCommand
        {
            get { return new MvxAsyncCommand(DoLeaveRoom); }
        }

        public IMvxAsyncCommand ShowAddUsersCommand
        {
            get { return new MvxAsyncCommand(DoShowAddUsers); }
        }

        public IMvxAsyncCommand ChangeRoomNameCommand
        {
            get { return new MvxAsyncCommand(DoChangeRoomName); }
        }

        public IMvxAsyncCommand MuteRoomCommand
        {
            get { return new MvxAsyncCommand(DoMuteRoom); }
        }

        public IMvxAsyncCommand DeleteRoomCommand
        {
            get { return new MvxAsyncCommand(DoDeleteRoom); }
        }

        public IMvxCommand ShowMediaChooserCommand
        {
            get { return new MvxCommand(DoShowMediaChooser); }
        }

        public IMvxCommand TakePictureCommand
        {
            get { return new MvxCommand(DoTakePicture); }
        }

        public IMvxCommand ShowImageGalleryCommand
        {
            get { return new MvxCommand(DoShowImageGallery); }
        }

        public IMvxAsyncCommand<ChatRoomDetailParticipantViewModel> ShowActionsCommand
        {
            get { return new MvxAsyncCommand<ChatRoomDetailParticipantViewModel>(DoShowActions); }
        }

        public IMvxCommand<UploadImageViewModel> RemoveImageCommand
        {
            get
            {
                return new MvxCommand<UploadImageViewModel>(DoRemoveImage);
            }
        }

        #endregion

        /// <summary>
        /// Set by PrepareImpl before Initialize runs. Later code still reads the original media
        /// short id and the return screen type from it.
        /// </summary>
        public Navigation Nav { get; set; }

        /// <summary>
        /// Carries the room state already known by the opening screen, so the detail screen shows
        /// it without fetching the room. OtherParticipantId and MediaShortId feed the room image
        /// lookup, and ViewModelFromType names the screen to return to after leaving.
        /// </summary>
        public class Navigation
        {
            public Navigation(RoomConversationTypeSdo conversationType, Guid roomId, string roomName, string mediaShortId, IEnumerable<ChatRoomDetailParticipantViewModel> participants, Guid? otherParticipantId,
                bool isMuted, DateTime lastActivityDate, Type viewModelFromType, RoomEncryptionTypeSdo encryptionType, int totalUsers, bool isAdmin)
            {
                RoomId = roomId;
                RoomName = roomName;
                Participants = participants;
                MediaShortId = mediaShortId;
                ConversationType = conversationType;
                OtherParticipantId = otherParticipantId;
                IsMuted = isMuted;
                LastActivityDate = lastActivityDate;
                ViewModelFromType = viewModelFromType;
                EncryptionType = encryptionType;
                TotalUsers = totalUsers;
                IsAdmin = isAdmin;
            }

            public RoomConversationTypeSdo ConversationType { get; set; }

            public Guid RoomId { get; set; }

            public string RoomName { set; get; }

            public bool IsMuted { set; get; }

            public IEnumerable<ChatRoomDetailParticipantViewModel> Participants { set; get; }

            public string MediaShortId { get; set; }

            public Guid? OtherParticipantId { get; set; }

            public DateTime LastActivityDate { get; set; }

            public Type ViewModelFromType { get; set; }

            public RoomEncryptionTypeSdo EncryptionType { get; set; }

            public int TotalUsers { get; set; }

            public bool IsAdmin { get; set; }
        }

        #region result
        
        /// <summary>
        /// Returned through the close task. NewParticipants starts as an empty list so additions
        /// can be appended, while Participants stays null unless a participant action changed the
        /// list.
        /// </summary>
        public class Result
        {
            public Result(Guid roomId)
            {
                RoomId = roomId;
                NewParticipants = new List<ChatRoomDetailParticipantViewModel>();
            }

            public Guid RoomId { get; set; }

            public string RoomName { get; set; }

            public List<ChatRoomDetailParticipantViewModel> NewParticipants { get; set; }

            public List<ChatRoomDetailParticipantViewModel> Participants { get; set; }

            public bool HasUserLeft { get; set; }

            public string RoomPictureUrl { get; set; }

            public string MediaShortId { get; set; }

            private IMessage _lastMessage;

            /// <summary>
            /// The setter prepares the message's display text through SetLastMessageText before
            /// storing it, so a reader of the result gets the message with that text already set.
            /// </summary>
            public IMessage LastMessage
            {
                get { return _lastMessage; }
                set
                {
                    value.SetLastMessageText();
                    _lastMessage = value;
                }
            }

            public bool HasRoomChanged { get; set; }

            public bool IsMuted { get; set; }

            public bool IsPinned { get; set; }

            public bool ShouldShowRoomDetail { get; set; }

            public RoomEncryptionTypeSdo EncryptionType { get; set; }
        }

        #endregion
        
        /// <summary>
        /// Runs before Initialize and only stores the parameter; InitializeLogic depends on Nav
        /// being set.
        /// </summary>
        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize()
        {
            return InitializeLogic();
        }
        
        /// <summary>
        /// Chat bus subscriptions live from view creation to view destruction rather than from
        /// Initialize, and are paired with UnregisterToChatMessageBus in DoViewDestroy.
        /// </summary>
        public override void ViewCreated()
        {
            base.ViewCreated();
            RegisterToChatMessageBus();
        }

        /// <summary>
        /// Local cleanup and result delivery run before the base teardown.
        /// </summary>
        public override void ViewDestroy(bool viewFinishing = true)
        {
            DoViewDestroy(viewFinishing);
            base.ViewDestroy(viewFinishing);
        }

        #region private methods

        private Task InitializeLogic()
        {
            RoomId = Nav.RoomId;
            RoomName = Nav.RoomName;
            IsMuted = Nav.IsMuted;
            TotalUsers = Nav.TotalUsers;
            ConversationType = Nav.ConversationType;
            EncryptionType = Nav.EncryptionType;
            // These two are derived rather than passed in: any encryption other than ClearText
            // counts as encrypted, and only the Managed conversation type counts as managed.
            IsEncryptedRoom = Nav.EncryptionType != RoomEncryptionTypeSdo.ClearText;
            IsManagedRoom = Nav.ConversationType == RoomConversationTypeSdo.Managed;
            // The participants are copied into a new observable collection, so later adds and
            // removals here do not touch the sequence the caller passed in.
            Participants = new MvxObservableCollection<ChatRoomDetailParticipantViewModel>(Nav.Participants);
            LastActivityDate = Nav.LastActivityDate;
            IsAdmin = Nav.IsAdmin;

            // The room image source comes from the CDN service using conversation type, media
            // short id and other participant id. It is wrapped in an UploadImageViewModel with the
            // medium thumbnail style, so it can later be replaced by an uploaded picture.
            RoomPicture = new UploadImageViewModel(this, ImageCdnService.Instance.GetChatRoomImage(Nav.ConversationType, Nav.MediaShortId, Nav.OtherParticipantId), MediaStyleSdo.ThumbnailMedium);

            // The gallery client is shared. Its subscriptions are reset and this instance's
            // handlers are removed before being added again, which leaves exactly one subscription
            // of each from this instance even if Initialize runs again.
            XService.Instance.ImageGalleryClient.ResetEventSubscriptions();
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnImagesChosenFromGallery;
            XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClientOnPickerCanceled;
            XService.Instance.ImageGalleryClient.PickerCanceled += ImageGalleryClientOnPickerCanceled;
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery += ImageGalleryClientOnImagesChosenFromGallery;
            
            return Task.CompletedTask;
        }

        private void DoViewDestroy(bool viewFinishing = true)
        {
            UnregisterToChatMessageBus();

            // The close task is completed only when the view is really finishing and the task is
            // still pending. A recorded _result completes it; otherwise it is canceled, so a
            // caller awaiting the screen sees cancellation when nothing changed.
            if (viewFinishing && CloseCompletionSource != null && !CloseCompletionSource.Task.IsCompleted && !CloseCompletionSource.Task.IsFaulted)
            {
                if (_result != null)
                {
                    CloseCompletionSource?.SetResult(_result);
                }
                else
                {
                    CloseCompletionSource?.TrySetCanceled();
                }
            }

            // Removing the gallery handlers keeps picks made later for other screens from reaching
            // this instance after its view is gone.
            XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnImagesChosenFromGallery;
            XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClientOnPickerCanceled;
        }

        #region chat message bus

        /// <summary>
        /// Called from ViewCreated. All subscriptions are collected in one CompositeDisposable, so
        /// UnregisterToChatMessageBus can end them with a single Dispose.
        /// </summary>
        private void RegisterToChatMessageBus()
        {
            if (_chatMessageBusDisposable == null)
            {
                _chatMessageBusDisposable = new CompositeDisposable();
            }

            // When the chat service receives a push message about name changed we update the UI
            _chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatRoomNameChangedObservable.Subscribe(ChatRoomNameChangedMessageReceived));

            // When the chat service receives a push message about picture changed we update the UI
            _chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatRoomPictureChangedObservable.Subscribe(ChatRoomPictureChangedMessageReceived));
        }

        private void UnregisterToChatMessageBus()
        {
            // The field is nulled after disposing, so the next registration creates a new
            // container.
            _chatMessageBusDisposable.Dispose();
            _chatMessageBusDisposable = null;
        }

        #endregion

        #region cross plugin implementations

        private void ImageGalleryClientOnPickerCanceled(object? sender, EventArgs eventArgs)
        {

        }

        private void ChatRoomNameChangedMessageReceived(ChatRoomNameChangedPayloadSdo message)
        {
            // Push updates for other rooms are ignored by comparing room ids. A match updates only
            // the displayed name, not _result.
            if (message.RoomId == RoomId)
            {
                RoomName = message.RoomName;
            }
        }

        private void ChatRoomPictureChangedMessageReceived(ChatRoomPictureChangedPayloadSdo message)
        {
        }

        private void ChatLastMessageMessageReceived(ChatRoomLastMessagePayloadSdo message)
        {

        }

        /// <summary>
        /// Declared async void because it is an event handler. The gallery client raises this event
        /// for every screen, so picks requested by another view model type are ignored by checking
        /// ViewModelSourceType.
        /// </summary>
        private async void ImageGalleryClientOnImagesChosenFromGallery(object? sender, MediasChosenFromGalleryEventArgs imageChosenFromGalleryEventArgs)
        {
            if (imageChosenFromGalleryEventArgs.ViewModelSourceType != typeof(ChatRoomDetailViewModel))
            {
                return;
            }

            await RoomPictureUpload(imageChosenFromGalleryEventArgs.MediasInfos);
        }

        #endregion

        /// <summary>
        /// Uploads the chosen picture, finalizes the media on the server, shows it, and links it to
        /// the room, recording the new picture in _result on success. Any exception clears
        /// IsUploadInProgress and goes to ManageViewModelException.
        /// </summary>
        private async Task RoomPictureUpload(IEnumerable<MediaInfos> mediaInfos)
        {
            try
            {
                // Only the first chosen media is used; when there is none, the method ends without
                // any change.
                var mediaInfo = mediaInfos.Safe().FirstOrDefault();

                if (mediaInfo == null)
                {
                    return;
                }

                // Choosing the file that is already shown, compared by file name, does nothing.
                if (RoomPicture?.MediaInfos != null && RoomPicture.MediaInfos.Filename == mediaInfo.Filename)
                {
                    return;
                }

                var uploadImageViewModel = new UploadImageViewModel(this, mediaInfo, MediaStyleSdo.ThumbnailMedium);

                // The upload starts before RoomPicture is swapped, so the view binds to the
                // uploading view model at once. The view model's CancellationToken is passed
                // along, so the upload stops with it.
                var uploadTask = uploadImageViewModel.OpenAndUploadAsync(CancellationToken, UploadType.Other);

                RoomPicture = uploadImageViewModel;

                IsUploadInProgress = true;

                // Upload failures are only logged here. The outcome is judged by whether
                // MediaDescription was produced, so a failed or canceled upload falls through to
                // the error toast and clears the progress flag.
                try
                {
                    await uploadTask;
                }
                catch (Exception e)
                {
                    AppLogger.Instance.TrackException(e);
                }

                if (RoomPicture == null || RoomPicture.MediaDescription == null)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, ChatStrings.TxtChatRoomImageUpdatedFailed);
                    IsUploadInProgress = false;
                    return;
                }

                // Finalization runs through the shared retry helper's standard policy with
                // fallback, typed to the finalize response.
                var response = await RetryPolicyHelper.GetStandardWithFallback<FinalizeMediaSubmissionResponse>(3, 5).ExecuteAsync(() => MediaService.Instance.FinalizeMediaSubmissionAsync(RoomPicture.MediaDescription));

                // A successful response that carries media gives the extra-small image URL;
                // otherwise the response's MediaUrl becomes the picture source.
                var pictureUrl = response.Success && response.Media != null ? response.Media.GetImageUrl(MediaSize.XSmall) : response.MediaUrl;

                RoomPicture.Image = pictureUrl;

                // Image is changed on the existing view model, so RoomPicture is raised again and
                // awaited to refresh the binding before the room update is sent.
                await SocRaisePropertyChanged(() => RoomPicture);

                // The room is linked to the uploaded media by its id. A failure response only
                // shows an error toast, and the picture stays displayed locally.
                var updateRoomResponse = await ChatService.Instance.UpdateRoomPicture(RoomId, new UpdateRoomPictureRequest
                {
                    RoomPictureMediaId = RoomPicture.MediaDescription.MediaId
                });

                if (updateRoomResponse.Success)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, ChatStrings.TxtChatRoomImageUpdatedSuccess);

                    if (_result == null)
                    {
                        _result = new Result(RoomId);
                    }

                    // The result also receives the current name and mute state, so a caller
                    // reading it sees the whole room state and not only the picture.
                    _result.RoomName = RoomName;
                    _result.RoomPictureUrl = RoomPicture.Image as string;
                    _result.MediaShortId = response.Media.Short;
                    _result.IsMuted = IsMuted;
                }
                else
                {
                     ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, ChatStrings.TxtChatRoomImageUpdatedFailed);
                }

                IsUploadInProgress = false;
            }
            catch (Exception e)
            {
                IsUploadInProgress = false;
                ManageViewModelException(e);
            }
        }

        private void DoRemoveImage(UploadImageViewModel imageViewModel)
        {
        }

        /// <summary>
        /// Clears the local picture first, then asks the server to unset it by sending a null media
        /// id. On success the result records no picture URL and no short id.
        /// </summary>
        private async Task DoRemoveRoomImage()
        {
            try
            {
                RoomPicture = null;
                await SocRaisePropertyChanged(() => RoomPicture);

                var updateRoomResponse = await ChatService.Instance.UpdateRoomPicture(RoomId, new UpdateRoomPictureRequest
                {
                    RoomPictureMediaId = null
                });

                if (updateRoomResponse.Success)
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, ChatStrings.TxtChatRoomImageUpdatedSuccess);

                    if (_result == null)
                    {
                        _result = new Result(RoomId);
                    }

                    _result.RoomName = RoomName;
                    _result.RoomPictureUrl = null;
                    _result.MediaShortId = null;
                    _result.IsMuted = IsMuted;
                }
                else
                {
                    ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, ChatStrings.TxtChatRoomImageUpdatedFailed);
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private async Task DoLeaveRoom()
        {
            try
            {
                // A confirmation dialog is shown first, and the method acts only on a true answer.
                var confirmRemoveConversationResult = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(new GenericConfirmRemoveViewModel.Navigation(
                    ChatStrings.TxtLeaveRoomDialogLabel,
                    ChatStrings.TxtLeaveRoomDialogYesBtn,
                    ChatStrings.TxtLeaveRoomDialogNoBtn));

                if (confirmRemoveConversationResult.Value)
                {
                    // The current user is looked up among the participants; if they are not
                    // listed, nothing happens, not even the server call.
                    var token = Participants.Safe().FirstOrDefault(p => p.Id == EltariaApp.Instance.CurrentUserProfile.User.Id);

                    if (token != null)
                    {
                        Participants.Remove(token);
                        // The leave call runs on the thread pool and is awaited. Other screens are
                        // then told through the chat bus with a result flagged HasUserLeft, and
                        // navigation goes back to the screen type given in Nav rather than just
                        // closing this one.
                        await Task.Run(() => ChatService.Instance.LeaveRoom(RoomId));
                        ChatMessageBus.Instance.UserLeftRoomMessageReceived(new UserLeftRoomMessage(this, new Result(RoomId) { HasUserLeft = true }));
                        await GoBackTo(Nav.ViewModelFromType);
                    }
                }
            }
            catch (Exception e)
            {
                // Failures here are only logged, while the other actions pass theirs to
                // ManageViewModelException.
                AppLogger.Instance.TrackException(e);
            }
        }

        private async Task DoShowAddUsers()
        {
            try
            {
                // Managed rooms cannot get new members through this screen.
                if (IsManagedRoom)
                    return;

                // The picker receives the current member ids, and a null result means the user
                // backed out.
                var addUsersResult = await NavigationService.Instance.Navigate<ChatAddUsersViewModel, ChatAddUsersViewModel.Navigation, ChatAddUsersViewModel.Result>(new ChatAddUsersViewModel.Navigation(Participants.Select(p => p.Id)));

                if (addUsersResult != null)
                {
                    var addUsersResponse = await Task.Run(() => ChatService.Instance.AddUsersToRoom(RoomId, new JoinRoomRequest
                    {
                        InvitedUserIds = addUsersResult.Participants.Select(p => p.Id).ToList()
                    }));

                    // When the server answers with a different room id, adding the users produced
                    // another room. The result then points at that room with HasRoomChanged set,
                    // and the screen closes so the caller can switch to it.
                    if (addUsersResponse.IsSuccess() && addUsersResponse.Room.Id != RoomId)
                    {
                        if (_result == null)
                        {
                            _result = new Result(addUsersResponse.Room.Id);
                        }

                        _result.RoomId = addUsersResponse.Room.Id;
                        _result.HasRoomChanged = true;
                        _result.RoomName = addUsersResponse.Room.Name;
                        _result.IsMuted = IsMuted;

                        await Close();
                    }
                    else if (addUsersResponse.IsSuccess())
                    {
                        // Otherwise the chosen users are appended locally and counted: 4 members
                        // plus 2 chosen gives TotalUsers 6.
                        var newParticipants = addUsersResult.Participants.Safe().ToViewModels();
                        Participants.AddRange(newParticipants);

                        // Update number of total participants
                        TotalUsers = TotalUsers + newParticipants.Count();

                        // Update UI
                        await SocRaisePropertyChanged(() => ParticipantsLabel);
                        await SocRaisePropertyChanged(() => Participants);

                        // Manage nav results
                        if (_result == null)
                        {
                            _result = new Result(RoomId);
                            _result.RoomName = RoomName;
                            _result.RoomPictureUrl = RoomPicture?.Image as string;
                            _result.MediaShortId = Nav.MediaShortId;
                            _result.IsMuted = IsMuted;
                        }

                        _result.NewParticipants.AddRange(newParticipants);
                    }
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private async Task DoChangeRoomName()
        {
            try
            {
                if (CanChangeRoomName)
                {
                    // The rename dialog returns the new name; null or whitespace means no change.
                    var newRoomName = await NavigationService.Instance.Navigate<ChangeChatRoomNameViewModel, ChangeChatRoomNameViewModel.Navigation, string>(new ChangeChatRoomNameViewModel.Navigation(RoomName, Participants));

                    if (newRoomName.IsNotNullOrWhiteSpace())
                    {
                        // The local name and the result are updated before the server call, so
                        // both keep the new name whether the request then succeeds or fails; only
                        // the toast differs.
                        RoomName = newRoomName;

                        if (_result == null)
                        {
                            _result = new Result(RoomId);
                            _result.MediaShortId = Nav.MediaShortId;
                            _result.RoomPictureUrl = RoomPicture?.Image as string;
                            _result.IsMuted = IsMuted;
                        }
                        
                        _result.RoomName = RoomName;
                        
                        var response = await ChatService.Instance.UpdateRoomName(RoomId, new UpdateRoomNameRequest
                        {
                            NewName = newRoomName
                        });

                        if (response.Success)
                        {
                            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, ChatStrings.TxtChatRoomNameUpdatedSuccess);
                        }
                        else
                        {
                             ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, ChatStrings.TxtChatRoomNameUpdatedFailed);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private async Task DoMuteRoom()
        {
            try
            {
                // The mute state is flipped before the request. The same call is made for both
                // directions, and the local value after the flip decides which success toast is
                // shown.
                IsMuted = !IsMuted;
                var response = await ChatService.Instance.MuteRoom(RoomId);

                if (response.Success)
                {
                    if (_result == null)
                    {
                        _result = new Result(RoomId);
                        _result.RoomPictureUrl = RoomPicture?.Image as string;
                        _result.RoomName = RoomName;
                        _result.MediaShortId = Nav.MediaShortId;
                    }

                    _result.IsMuted = IsMuted;

                    if (IsMuted)
                    {
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, ChatStrings.TxtChatMuteRoomEnabledSuccess);
                    }
                    else
                    {
                        ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success, ChatStrings.TxtChatMuteRoomDisabledSuccess);
                    }
                }
                else
                {
                    // A failure response and an exception both restore the previous state through
                    // RevertFailedMute.
                    RevertFailedMute();
                }
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
                RevertFailedMute();
            }
        }

        /// <summary>
        /// Reads IsMuted while it still holds the attempted state to pick the failure message, then
        /// flips it back. For example, a failed attempt to mute finds IsMuted true, shows the
        /// mute-failed toast, and sets it to false.
        /// </summary>
        private void RevertFailedMute()
        {
            if (IsMuted)
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, ChatStrings.TxtChatMuteRoomEnabledFailed);
            }
            else
            {
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Error, ChatStrings.TxtChatMuteRoomDisabledFailed);
            }

            IsMuted = !IsMuted;
        }

        /// <summary>
        /// Declared async void because it backs a plain command. The chooser's answer is dispatched
        /// to the camera, the gallery or picture removal; a null answer matches no case and does
        /// nothing.
        /// </summary>
        private async void DoShowMediaChooser()
        {
            if (!CanChangePicture)
            {
                return;
            }

            var getMediaTypeResult = await NavigationService.Instance.Navigate<MediaChooserViewModel, MediaChooserViewModel.Navigation, MediaTypeNavigationResult>(new MediaChooserViewModel.Navigation(false, true, false, false, true));
            switch (getMediaTypeResult?.Value)
            {
                case MediaType.TakePicture:
                    TakePictureCommand.Execute();
                    break;

                case MediaType.Pictures:
                    ShowImageGalleryCommand.Execute();
                    break;

                case MediaType.Delete:
                    await DoRemoveRoomImage();
                    break;
            }
        }

        private Task DoDeleteRoom()
        {
            return Task.CompletedTask;
        }

        private void DoTakePicture()
        {
            // Opens the shared gallery client with this view model's type, so the chosen media
            // come back through ImageGalleryClientOnImagesChosenFromGallery; only the flags differ
            // from DoShowImageGallery.
            XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(ChatRoomDetailViewModel), false, true, false);
        }

        private void DoShowImageGallery()
        {
            try
            {
                if (!CanChangePicture)
                {
                    return;
                }

                // Multi-selection is requested on Android and on iOS versions below 14; && binds
                // before ||, so iOS 14 or newer gets single selection. RoomPictureUpload uses only
                // the first media in either case.
                var isMultiSelection = EltariaApp.Instance.CurrentDevice.IsIos && !EltariaApp.Instance.CurrentDevice.IsMinimumIOS14 || EltariaApp.Instance.CurrentDevice.IsDroid;
                XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(ChatRoomDetailViewModel), false, isMultiSelection, false);
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
        }

        private async Task DoShowActions(ChatRoomDetailParticipantViewModel user)
        {
            // Actions are offered only when the current user is a listed participant and the
            // target is someone else; tapping yourself or a null item does nothing.
            var loggedInUserParticipant = Participants.FirstOrDefault(p => p.Id == EltariaApp.Instance.CurrentUserProfile?.User?.Id);

            if (user == null || loggedInUserParticipant == null || user.Id == loggedInUserParticipant.Id)
            {
                return;
            }

            // The admin flag passed on comes from the current user's participant entry, not from
            // this view model's IsAdmin property.
            var participantActions = await NavigationService.Instance.Navigate<ChatRoomParticipantActionsViewModel, ChatRoomParticipantActionsViewModel.Navigation, ChatRoomParticipantActionsViewModel.Result>
                (new ChatRoomParticipantActionsViewModel.Navigation
                {
                    Participant = user,
                    IsAdmin = loggedInUserParticipant.IsAdmin,
                    RoomId = RoomId,
                    IsOneToOne = ConversationType == RoomConversationTypeSdo.Group,
                    IsManaged = ConversationType == RoomConversationTypeSdo.Managed
                });

            if (participantActions != null)
            {
                // Only a role change or a removal marks the result. A removal also drops the user
                // from the local list, and a snapshot of the list is stored in Result.Participants
                // for the caller.
                if (participantActions.ChangedUserRole || participantActions.RemovedUser)
                {
                    if (_result == null)
                    {
                        _result = new Result(RoomId);
                        _result.RoomName = RoomName;
                        _result.RoomPictureUrl = RoomPicture?.Image as string;
                        _result.MediaShortId = Nav.MediaShortId;
                        _result.IsMuted = IsMuted;
                    }

                    if (participantActions.RemovedUser)
                    {
                        Participants.Remove(user);
                    }

                    _result.Participants = Participants.ToList();
                }
            }
        }

        #endregion
    }
}
