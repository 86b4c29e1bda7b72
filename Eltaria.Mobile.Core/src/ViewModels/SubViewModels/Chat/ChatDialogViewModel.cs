/*
 * Bindable state of one row in the chat room list, filled in by whoever builds the list. Every
 * property raises a change notification, so a row can be updated in place when a message arrives
 * or the room changes. Its only behaviour is opening the room detail: it loads the participants
 * for Id, finds whether the current user is an admin among them, and passes those results along
 * with the row's own values to the detail screen.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Chat
{
    /// <summary>
    /// One room of the chat list: its name, picture, last message and unread count, whether it is
    /// muted or pinned, and, while it is being created, the acknowledgment id of the request.
    /// </summary>
    public class ChatDialogViewModel : MvxNotifyPropertyChanged
    {
        private PushGroupKeySdo _groupKey;
        public PushGroupKeySdo GroupKey
        {
            get => _groupKey;
            set => SetProperty(ref _groupKey, value);
        }

        private Guid _id;
        public Guid Id
        {
            get => _id;
            set => SetProperty(ref _id, value);
        }

        /// <summary>
        /// Kept alongside Id for a room that is still being created.
        /// </summary>
        private Guid _acknowledgmentId;
        public Guid AcknowledgmentId
        {
            get => _acknowledgmentId;
            set => SetProperty(ref _acknowledgmentId, value);
        }

        private string _name;
        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        private string _dialogPictureUrl;
        public string DialogPictureUrl
        {
            get => _dialogPictureUrl;
            set => SetProperty(ref _dialogPictureUrl, value);
        }

        private int _unreadCount;
        public int UnreadCount
        {
            get => _unreadCount;
            set => SetProperty(ref _unreadCount, value);
        }

        private IMessage _lastMessage;
        public IMessage LastMessage
        {
            get => _lastMessage;
            set => SetProperty(ref _lastMessage, value);
        }

        private DateTime _creationDate;
        public DateTime CreationDate
        {
            get => _creationDate;
            set => SetProperty(ref _creationDate, value);
        }

        private bool _isUpToDate;
        public bool IsUpToDate
        {
            get => _isUpToDate;
            set => SetProperty(ref _isUpToDate, value);
        }

        private RoomConversationTypeSdo _conversationType;
        public RoomConversationTypeSdo ConversationType
        {
            get => _conversationType;
            set => SetProperty(ref _conversationType, value);
        }

        private Guid? _otherParticipantId;
        public Guid? OtherParticipantId
        {
            get => _otherParticipantId;
            set => SetProperty(ref _otherParticipantId, value);
        }

        private string _mediaShortId;
        public string MediaShortId
        {
            get => _mediaShortId;
            set => SetProperty(ref _mediaShortId, value);
        }

        private bool _isMuted;
        public bool IsMuted
        {
            get => _isMuted;
            set => SetProperty(ref _isMuted, value);
        }

        private bool _hasAlreadyJoined;
        public bool HasAlreadyJoined
        {
            get => _hasAlreadyJoined;
            set => SetProperty(ref _hasAlreadyJoined, value);
        }

        private RoomEncryptionTypeSdo _roomEncryptionType;
        public RoomEncryptionTypeSdo RoomEncryptionType
        {
            get => _roomEncryptionType;
            set => SetProperty(ref _roomEncryptionType, value);
        }

        /// <summary>
        /// True while the room is being created; the flag is only stored here.
        /// </summary>
        private bool _isCreating;
        public bool IsCreating
        {
            get => _isCreating;
            set => SetProperty(ref _isCreating, value);
        }

        private bool _isEditing;
        public bool IsEditing
        {
            get => _isEditing;
            set => SetProperty(ref _isEditing, value);
        }

        /// <summary>
        /// Starts at -1, so a new row is unpinned until a weight is set.
        /// </summary>
        private int _pinWeight = -1;
        /// <summary>
        /// -1 when the room is not pinned; pinned rooms are ordered by weight.
        /// </summary>
        public int PinWeight
        {
            get => _pinWeight;
            set
            {
                // IsPinned is computed, so its change is raised by hand after every set, even when
                // SetProperty found the value unchanged.
                SetProperty(ref _pinWeight, value);
                RaisePropertyChanged(nameof(IsPinned));
            }
        }

        /// <summary>
        /// Any value other than -1 counts as pinned, including 0 and other negative numbers such as
        /// -2.
        /// </summary>
        public bool IsPinned => PinWeight != -1;

        /// <summary>
        /// Each read builds a new command.
        /// </summary>
        public IMvxAsyncCommand ShowRoomDetailCommand => new MvxAsyncCommand(DoShowRoomDetail);

        /// <summary>
        /// Loads the room's participants, then opens its detail. A failure is logged and nothing
        /// opens.
        /// </summary>
        private async Task DoShowRoomDetail()
        {
            try
            {
                // CancellationToken.None means this fetch cannot be cancelled from here.
                var response = await ChatService.Instance.GetParticipantsList(System.Threading.CancellationToken.None, Id,
                    new GetParticipantsListRequest(), false);
                // A null response or an unsuccessful one stops silently, without a log entry, and
                // the detail does not open.
                if (response?.Success != true)
                    return;

                // Materialized once because the list is searched, converted and counted below.
                var participants = response.PaginatedList.Safe().ToList();
                // With no user profile loaded, no participant matches, me is null and the user is
                // treated as not an admin.
                var me = participants.FirstOrDefault(p => p.Id == EltariaApp.Instance.CurrentUserProfile?.User?.Id);

                // The date sent is the last message's creation time, or the room's creation date
                // when no message is set. The count is that of the participants this response
                // returned, and the detail's result is not used here.
                await NavigationService.Instance.Navigate<ChatRoomDetailViewModel, ChatRoomDetailViewModel.Navigation, ChatRoomDetailViewModel.Result>(
                    new ChatRoomDetailViewModel.Navigation(ConversationType, Id, Name, MediaShortId, participants.ToViewModels(),
                        OtherParticipantId, IsMuted, LastMessage?.CreatedAt ?? CreationDate, typeof(ChatViewModel),
                        RoomEncryptionType, participants.Count, me?.IsAdmin == true));
            }
            catch (Exception ex)
            {
                AppLogger.Instance.TrackException(ex);
            }
        }
    }
}
