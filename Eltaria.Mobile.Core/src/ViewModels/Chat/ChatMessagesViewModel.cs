/*
 * Backs a chat room's message screen. It exposes the room's state as properties that raise change
 * notifications: identity, encryption type, competition flag, grouped messages, selection mode,
 * participants, and the answer and typing sub-view-models. It also exposes commands that forward
 * to handler methods. View lifecycle callbacks pass to the matching Do* handlers. The base class
 * runs first on appear, disappear and create, but last on destroy. What the user may send is
 * derived from RoomEncryptionType and IsCompetitionRoom, and several setters re-raise derived
 * properties so bound views refresh.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Timers;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Newtonsoft.Json;
using PhoneNumbers;
using Polly;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Gif;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.DataObject.WebAPI.ApiRequests.Signal;
using Eltaria.DataObject.WebAPI.ApiRequests.Users;
using Eltaria.Mobile.Client.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.AppEvents;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Helpers;
using Eltaria.Mobile.Common.Utils;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Requests;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.SignalR;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Error;
using Eltaria.Mobile.Core.ViewModels.Gifs;
using Eltaria.Signal.Common.Enums;
using Eltaria.Signal.Misc;

namespace Eltaria.Mobile.Core.ViewModels.Chat
{
	public partial class ChatMessagesViewModel : BaseViewModel<ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>, IChatMessagesViewModel

	{
		/// <summary>
		/// System.Timers.Timer raises Elapsed on a thread-pool thread rather than the UI thread.
		/// </summary>
		private System.Timers.Timer _messageCacheTimer;
		/// <summary>
		/// 1200 milliseconds, that is 1.2 seconds between ticks.
		/// </summary>
		private const int _cacheTimerIntervalMilliseconds = 1200;
		/// <summary>
		/// Public delegate fields, not events, so holders attach with += and can also replace or
		/// invoke them directly. This one carries a single message, MessagesDeleted a batch.
		/// </summary>
		public EventHandler<ChatDialogMessageViewModel> MessageDeleted;
		public EventHandler<IEnumerable<ChatDialogMessageViewModel>> MessagesDeleted;

		/// <summary>
		/// The task from InitializeLogic is returned unawaited, so the framework awaits it as the
		/// initialization step.
		/// </summary>
		public override Task Initialize()
		{
			return InitializeLogic();
		}

		public override void ViewAppeared()
		{
			base.ViewAppeared();
			DoViewAppeared();
		}

		public override void ViewDisappeared()
		{
			base.ViewDisappeared();
			DoViewDisappeared();
		}

		public override void ViewCreated()
		{
			base.ViewCreated();
			DoViewCreated();
		}

		/// <summary>
		/// DoViewDestroy runs before base.ViewDestroy, the reverse of the other overrides, so the
		/// handler still sees state before the base class tears down.
		/// </summary>
		public override void ViewDestroy(bool viewFinishing = true)
		{
			DoViewDestroy(viewFinishing);
			base.ViewDestroy(viewFinishing);
		}

		#region Commands

		/// <summary>
		/// Each command is an expression-bodied property, so every read builds a new instance. A
		/// binding keeps whichever instance it read, and two reads never compare equal by
		/// reference.
		/// </summary>
		public IMvxCommand ShowFilePickerCommand =>
			new MvxCommand(DoShowFilePicker);

		public IMvxCommand StartRecordingCommand =>
			new MvxCommand(DoStartRecording);

		public IMvxCommand DeleteRecordCommand =>
			new MvxCommand(DoDeleteRecord);

		public IMvxAsyncCommand ShowGifSearchCommand =>
			new MvxAsyncCommand(DoShowGifSearch);

		public IMvxCommand SendAudioMessageCommand =>
			new MvxCommand(DoSendAudioMessage);

		public IMvxAsyncCommand<string> SendMessageCommand =>
			new MvxAsyncCommand<string>(SendMessage);

		public IMvxCommand IsTypingCommand =>
			new MvxCommand(DoIsTyping);

		public IMvxAsyncCommand HasStoppedTypingCommand =>
			new MvxAsyncCommand(DoHasStoppedTyping);


		public IMvxAsyncCommand DeleteMessagesCommand =>
			new MvxAsyncCommand(DoDeleteMessages);

		public IMvxAsyncCommand<ChatDialogMessageViewModel> DeleteMessageCommand =>
			new MvxAsyncCommand<ChatDialogMessageViewModel>(DoDeleteMessage);

		public IMvxAsyncCommand<ChatDialogMessageViewModel> CopyMessageCommand =>
			new MvxAsyncCommand<ChatDialogMessageViewModel>(DoCopyMessage);

		public IMvxAsyncCommand<ChatDialogMessageViewModel> ReplyCommand =>
			new MvxAsyncCommand<ChatDialogMessageViewModel>(DoReply);

		public IMvxAsyncCommand<ChatDialogMessageViewModel> ShowMessageDetail =>
			new MvxAsyncCommand<ChatDialogMessageViewModel>(DoShowMessageDetail);

		public IMvxAsyncCommand<string> CopyLinkCommand =>
			new MvxAsyncCommand<string>(DoCopyLink);

		public IMvxAsyncCommand<GroupedSystemMessageViewModel> ShowSystemMessagesCommand =>
			new MvxAsyncCommand<GroupedSystemMessageViewModel>(DoShowSystemMessages);

		public IMvxCommand<ChatDialogMessageViewModel> MessageClickedCommand =>
			new MvxCommand<ChatDialogMessageViewModel>(DoMessageClicked);

		public IMvxCommand<CopyActionParameters> MessageLongClickedCommand =>
			new MvxCommand<CopyActionParameters>(DoMessageLongClicked);

		public IMvxAsyncCommand ShowRoomDetailCommand =>
			new MvxAsyncCommand(DoShowRoomDetail);

		public IMvxAsyncCommand LoadPreviousMessagesCommand =>
			new MvxAsyncCommand(DoLoadPreviousMessages);

		public IMvxAsyncCommand ShowMediaChooserCommand =>
			new MvxAsyncCommand(DoShowMediaChooser);

		public IMvxCommand TakePictureCommand =>
			new MvxCommand(DoTakePicture);

		public IMvxAsyncCommand AddAttachmentCommand =>
			new MvxAsyncCommand(DoAddAttachment);

		public IMvxAsyncCommand<ChatDialogMessageViewModel> ShowMessageActionCommand =>
			new MvxAsyncCommand<ChatDialogMessageViewModel>(DoShowMessageActionCommand);

		/// <summary>
		/// A tapped link is opened by the message it previews, as that message opens it (a post
		/// link in the app, any other in the browser).
		/// </summary>
		public IMvxAsyncCommand<string> OpenLinkCommand =>
			new MvxAsyncCommand<string>(link => GroupedMessages.Safe().SelectMany(g => g.Messages.Safe()).OfType<ChatDialogMessageViewModel>()
				.FirstOrDefault(m => m.LinkPreview != null && m.LinkPreview.Link == link)?.OpenLinkCommand.ExecuteAsync() ?? Task.CompletedTask);

		/// <summary>
		/// A null message yields a completed task, so the tap does nothing. Otherwise the message's
		/// own gallery command does the work.
		/// </summary>
		public IMvxAsyncCommand<ChatDialogMessageViewModel> ShowImageGalleryCommand =>
			new MvxAsyncCommand<ChatDialogMessageViewModel>(message => message?.ShowImageGalleryCommand.ExecuteAsync() ?? Task.CompletedTask);

		/// <summary>
		/// Same routing as the gallery command: the message's own download command runs, and a null
		/// message does nothing.
		/// </summary>
		public IMvxAsyncCommand<ChatDialogMessageViewModel> DownloadDocumentCommand =>
			new MvxAsyncCommand<ChatDialogMessageViewModel>(message => message?.DownloadDocumentCommand.ExecuteAsync() ?? Task.CompletedTask);

		#endregion

		/// <summary>
		/// ClosedPicker is reset to false before the picker opens. The picker call is not awaited,
		/// so this returns at once. The maximum document size comes from the current company's
		/// feature configuration.
		/// </summary>
		private void DoShowFilePicker()
		{
			ClosedPicker = false;
			XService.Instance.FilePickerClient.ShowFilePickerAsync(typeof(ChatMessagesViewModel),
				EltariaApp.Instance.CurrentCompanyParameters.FeaturesConfigurations
					.ChatDocumentMaxUploadSize.Value);
		}

		/// <summary>
		/// Recording starts only when CanSendAudio holds, that is a clear-text room that is not a
		/// competition room; otherwise the command does nothing.
		/// </summary>
		private void DoStartRecording()
		{
			if (CanSendAudio) {
				XService.Instance.ChatAudioRecordClient.StartRecording();
			}
		}

		private void DoDeleteRecord()
		{
			XService.Instance.ChatAudioRecordClient.DeleteRecording();
		}

		/// <summary>
		/// Android navigates to GifChooserViewModel and other devices to ChatGiphyViewModel. Both
		/// return a GifItemSdo, and a null result sends nothing.
		/// </summary>
		private async Task DoShowGifSearch()
		{
			GifItemSdo gifItemSdo;
			if (EltariaApp.Instance.CurrentDevice.IsDroid)
				gifItemSdo = await NavigationService.Instance
					.Navigate<GifChooserViewModel, GifItemSdo>();
			else
				gifItemSdo = await NavigationService.Instance
					.Navigate<ChatGiphyViewModel, GifItemSdo>();

			if (gifItemSdo != null) {
				// The picked item is copied into a GifItemViewModel, with Provider turned to its
				// string form, before it is sent.
				var gifItemViewModel = new GifItemViewModel {
					Name = gifItemSdo.Name,
					GifUrl = gifItemSdo.Url,
					Height = gifItemSdo.Height,
					Width = gifItemSdo.Width,
					Provider = gifItemSdo.Provider.ToString()
				};

				await SendGifMessage(gifItemViewModel);
			}
		}

		private bool _isSelecting;
		private string _groupImage;
		/// <summary>
		/// Auto-property without change notification; bound views do not refresh when it is set.
		/// </summary>
		public bool HasUserLeft { set; get; }

		/// <summary>
		/// Admins may always delete. Others may delete only if every selected message has their own
		/// user id. For example, two selected messages with one from another user gives false, and
		/// an empty selection gives true.
		/// </summary>
		public bool CanDeleteMessages {
			get {
				if (!EltariaApp.Instance.CurrentUserProfile.IsAdmin)
					return !MessagesToDelete.Any(m =>
						m.User.Id != EltariaApp.Instance.CurrentUserProfile.User.Id);

				return true;
			}
		}

		/// <summary>
		/// True only when sending is allowed, messages have loaded and no group holds a message; a
		/// null GroupedMessages counts as empty. The MessagesLoaded and GroupedMessages setters
		/// re-raise it.
		/// </summary>
		public bool IsEmptyRoom {
			get {
				if (CanSendMessages && MessagesLoaded) {
					if (GroupedMessages != null)
						return !GroupedMessages.Any(g => g.Messages.Any());

					return true;
				}

				return false;
			}
		}

		/// <summary>
		/// Images need a clear-text room. Documents and audio also need a non-competition room.
		/// </summary>
		public bool CanSendImages => RoomEncryptionType == RoomEncryptionTypeSdo.ClearText;
		public bool CanSendDocs => RoomEncryptionType == RoomEncryptionTypeSdo.ClearText && !IsCompetitionRoom;
		public bool CanSendAudio => !IsCompetitionRoom && RoomEncryptionType == RoomEncryptionTypeSdo.ClearText;

		private GetRoomMessagesRequest _currentRequest;

		public GetRoomMessagesRequest CurrentRequest {
			get => _currentRequest;
			set => SetProperty(ref _currentRequest, value);
		}

		private bool _isProcessingMessageList;

		public bool IsProcessingMessageList {
			get => _isProcessingMessageList;
			set => SetProperty(ref _isProcessingMessageList, value);
		}

		private bool _isLoadingPreviousMessages;

		public bool IsLoadingPreviousMessages {
			get => _isLoadingPreviousMessages;
			set => SetProperty(ref _isLoadingPreviousMessages, value);
		}

		private bool _isMuted;

		public bool IsMuted {
			get => _isMuted;
			set => SetProperty(ref _isMuted, value);
		}

		private bool _closedPicker;

		public bool ClosedPicker {
			get => _closedPicker;
			set => SetProperty(ref _closedPicker, value);
		}

		private ChatBottomBarViewModel _bottomBarViewModel;

		public ChatBottomBarViewModel BottomBarViewModel {
			get => _bottomBarViewModel;
			set => SetProperty(ref _bottomBarViewModel, value);
		}

		private List<ChatDialogMessageViewModel> _messagesToDelete;

		public List<ChatDialogMessageViewModel> MessagesToDelete {
			get => _messagesToDelete;
			set => SetProperty(ref _messagesToDelete, value);
		}

		private bool _messagesLoaded;

		/// <summary>
		/// Raises IsEmptyRoom as well, because that property reads MessagesLoaded.
		/// </summary>
		public bool MessagesLoaded {
			get => _messagesLoaded;
			set {
				SetProperty(ref _messagesLoaded, value);
				RaisePropertyChanged(() => IsEmptyRoom);
			}
		}

		private bool _signalrMessagesLoaded;

		/// <summary>
		/// Equal values are ignored. A change is stored through SetProperty and then announced once
		/// more explicitly.
		/// </summary>
		public bool SignalrMessagesLoaded {
			get => _signalrMessagesLoaded;
			set {
				if (value != _signalrMessagesLoaded) {
					SetProperty(ref _signalrMessagesLoaded, value);
					RaisePropertyChanged(() => SignalrMessagesLoaded);
				}
			}
		}

		private SectionedObservableCollection<ChatDialogGroupedMessagesViewModel> _groupedMessages;

		/// <summary>
		/// Replacing the whole collection re-raises IsEmptyRoom. Additions or removals inside the
		/// collection do not pass through this setter.
		/// </summary>
		public SectionedObservableCollection<ChatDialogGroupedMessagesViewModel> GroupedMessages {
			get => _groupedMessages;
			set {
				SetProperty(ref _groupedMessages, value);
				RaisePropertyChanged(() => IsEmptyRoom);
			}
		}

		private PushGroupKeySdo _roomKey;

		public PushGroupKeySdo RoomKey {
			get => _roomKey;
			set => SetProperty(ref _roomKey, value);
		}

		private Guid _roomId;

		public Guid RoomId {
			get => _roomId;
			set => SetProperty(ref _roomId, value);
		}

		private Guid _notificationId;

		public Guid NotificationId {
			get => _notificationId;
			set => SetProperty(ref _notificationId, value);
		}

		private RoomConversationTypeSdo _conversationType;

		public RoomConversationTypeSdo ConversationType {
			get => _conversationType;
			set => SetProperty(ref _conversationType, value);
		}

		private RoomEncryptionTypeSdo _roomEncryptionType;

		/// <summary>
		/// Raises CanSendImages and CanSendDocs, which are computed from this value.
		/// </summary>
		public RoomEncryptionTypeSdo RoomEncryptionType {
			get => _roomEncryptionType;
			set {
				SetProperty(ref _roomEncryptionType, value);
				RaisePropertyChanged(() => CanSendImages);
				RaisePropertyChanged(() => CanSendDocs);
			}
		}

		private bool _isSecretRoom;

		public bool IsSecretRoom {
			get => _isSecretRoom;
			set => SetProperty(ref _isSecretRoom, value);
		}

		private string _roomName;

		public string RoomName {
			get => _roomName;
			set => SetProperty(ref _roomName, value);
		}

		/// <summary>
		/// On a real change, the new value is pushed to every item in every group that implements
		/// ISelectableViewModel, so selection mode switches for all rows together. The field is set
		/// directly, so the change is raised by hand; setting the same value does nothing.
		/// </summary>
		public bool IsSelecting {
			get => _isSelecting;
			set {
				if (_isSelecting != value) {
					_isSelecting = value;

					foreach (var msg in GroupedMessages.Safe().SelectMany(g => g.Items.Safe())) {
						if (msg is ISelectableViewModel selectable)
							selectable.IsSelecting = value;
					}

					RaisePropertyChanged(() => IsSelecting);
				}
			}
		}

		public string GroupImage {
			get => _groupImage;
			set => SetProperty(ref _groupImage, value);
		}

		public bool IsCompetitionRoom {
			get => _isCompetitionRoom;
			set => SetProperty(ref _isCompetitionRoom, value);
		}

		/// <summary>
		/// Its type matches the result type parameter of the base class.
		/// </summary>
		public ChatRoomDetailViewModel.Result Result {
			get => _result;
			set => SetProperty(ref _result, value);
		}

		private GetParticipantsListRequest _currentParticipantsRequest;
		/// <summary>
		/// Holding the MvvmCross messenger token in a field keeps its subscription alive; disposing
		/// the token ends it.
		/// </summary>
		private MvxSubscriptionToken _changeCurrentRoomToken;
		private System.Timers.Timer _confirmedTimer;

		public GetParticipantsListRequest CurrentParticipantsRequest {
			get => _currentParticipantsRequest;
			set => SetProperty(ref _currentParticipantsRequest, value);
		}

		public bool HasLoadedParticipants {
			get => _hasLoadedParticipants;
			set => SetProperty(ref _hasLoadedParticipants, value);
		}

		public bool IsShowingActions {
			get => _isShowingActions;
			set => SetProperty(ref _isShowingActions, value);
		}

		public SocObservableCollection<ChatRoomDetailParticipantViewModel> Participants {
			get => _participants;
			set => SetProperty(ref _participants, value);
		}

		public SocObservableCollection<ChatRoomParticipantSdo> UsersViewStates {
			get => _usersViewStates;
			set => SetProperty(ref _usersViewStates, value);
		}

		public SocObservableCollection<ChatRoomParticipantSdo> UsersWithoutMessageViewership {
			get => _usersWithoutMessageViewership;
			set => SetProperty(ref _usersWithoutMessageViewership, value);
		}

		public int TotalUsers {
			get => _totalUsers;
			set => SetProperty(ref _totalUsers, value);
		}

		public ChatAnswerViewModel CurrentAnswer {
			get => _currentAnswer;
			set => SetProperty(ref _currentAnswer, value);
		}

		public ChatIsTypingViewModel IsTypingViewModel {
			get => _isTypingViewModel;
			set => SetProperty(ref _isTypingViewModel, value);
		}

		public bool CanSendMessages {
			get => _canSendMessages;
			set => SetProperty(ref _canSendMessages, value);
		}

		public string WaitingLabel {
			get => _waitingLabel;
			set => SetProperty(ref _waitingLabel, value);
		}

		/// <summary>
		/// The value reaches BottomBarViewModel only when one is present at the time of setting. A
		/// bottom bar assigned afterwards does not receive it from this setter. The value is
		/// forwarded before it is stored here.
		/// </summary>
		public bool IsAdmin {
			get => _isAdmin;
			set {
				if (BottomBarViewModel != null)
					BottomBarViewModel.IsAdmin = value;

				SetProperty(ref _isAdmin, value);
			}
		}

		public bool IsRetrying {
			get => _isRetrying;
			set => SetProperty(ref _isRetrying, value);
		}

		private bool _isCompetitionRoom;
		private ChatRoomDetailViewModel.Result _result;
		private bool _hasLoadedParticipants;
		private bool _isShowingActions;

		private SocObservableCollection<ChatRoomDetailParticipantViewModel> _participants;

		private SocObservableCollection<ChatRoomParticipantSdo> _usersViewStates;

		private SocObservableCollection<ChatRoomParticipantSdo> _usersWithoutMessageViewership;

		private int _totalUsers;

		private ChatAnswerViewModel _currentAnswer;

		private ChatIsTypingViewModel _isTypingViewModel;

		private bool _canSendMessages;

		private string _waitingLabel;

		private bool _isAdmin;

		private bool _isRetrying;
		private Task _currentSaveTask;
		/// <summary>
		/// Public field with no change notification.
		/// </summary>
		public bool PreventRoomLeave;
		private IDisposable _isTypingDisposable;

		public event EventHandler MentionsCleaned;

		private Guid _acknowledgmentId;
		/// <summary>
		/// Like the room-change token, this field holds a messenger subscription for
		/// upload-progress messages for as long as the token is kept.
		/// </summary>
		private MvxSubscriptionToken _chatUploadProgressMessageToken;
	}
}
