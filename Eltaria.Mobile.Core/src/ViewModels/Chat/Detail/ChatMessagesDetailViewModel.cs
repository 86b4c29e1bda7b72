/*
 * Shows one chat message together with who has read it and who has not, and keeps those lists
 * current while the page is visible. PrepareImpl stores the navigation parameter, and Initialize
 * then wraps the message in a one-entry date group and fetches its recipients from ChatService.
 * The recipients become up to two receipt groups, Read first and Unread second. From ViewAppearing
 * until ViewDisappearing it subscribes to user-joined events on ChatMessageBus. Each event moves
 * that user from the Unread group to the Read group.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Users;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Dialogs.Tabs;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Chat;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Chat.Detail
{
    public class ChatMessagesDetailViewModel : BaseViewModel<ChatMessagesDetailViewModel.Navigation>
    {
        public Navigation Nav { get; set; }
        public class Navigation
        {
            public Guid RoomId;
            public ChatDialogMessageViewModel Message;
            public Navigation(Guid roomId, ChatDialogMessageViewModel message)
            {
                RoomId = roomId;
                Message = message;
            }
        }

        private SectionedObservableCollection<ChatMessageReceiptGroup> _participants;
        public SectionedObservableCollection<ChatMessageReceiptGroup> Participants
        {
            get => _participants;
            set => SetProperty(ref _participants, value);
        }

        private SectionedObservableCollection<ChatDialogGroupedMessagesViewModel> _groupedMessages;
        public SectionedObservableCollection<ChatDialogGroupedMessagesViewModel> GroupedMessages
        {
            get => _groupedMessages;
            set => SetProperty(ref _groupedMessages, value);
        }

        protected override void PrepareImpl(Navigation parameter)
        {
            Nav = parameter;
        }

        public override Task Initialize() => InitializeLogic();
        private async Task InitializeLogic()
        {
            // If the room id, the message or the message id is missing, nothing loads: IsLoading
            // and both collections are left untouched. A null Participants also makes
            // ChatUserJoinedReceived do nothing.
            if (Nav == null || Nav.RoomId == Guid.Empty || Nav.Message == null || Nav.Message.Id == Guid.Empty)
                return;

            IsLoading = true;
            // The message is shown alone, under a group keyed by the date part of its creation
            // time.
            GroupedMessages = new SectionedObservableCollection<ChatDialogGroupedMessagesViewModel>()
            {
                new ChatDialogGroupedMessagesViewModel()
                {
                    Date = Nav.Message.CreatedAt.Date,
                    Messages = new SocObservableCollection<ChatDialogMessageViewModel>() { Nav.Message }
                }
            };

            var response = await ChatService.Instance.GetMessageRecipients(CancellationToken, Nav.RoomId, Nav.Message.Id);

            // When the response is null or unsuccessful, Participants keeps its previous value,
            // but IsLoading is still reset below.
            if (response != null && response.Success)
            {
                // The Read group is added before the Unread group, so when both exist Read sits at
                // index 0 and Unread at index 1. ChatUserJoinedReceived relies on this order.
                Participants = new SectionedObservableCollection<ChatMessageReceiptGroup>();

                // A null or empty list produces no group, so a message nobody has read yet has
                // only the Unread group.
                if (response.ReadUserList != null && response.ReadUserList.Any())
                {
                    Participants.Add(new ChatMessageReceiptGroup
                    {
                        Label = ChatStrings.TxtChatReadLabel,
                        Type = ChatMessageReceiptGroup.GroupType.Read,
                        Participants = response
                            .ReadUserList
                            .Safe()
                            .ToViewModels()
                            .ToList()
                    });
                }

                if (response.UnreadUserList != null && response.UnreadUserList.Any())
                {
                    Participants.Add(new ChatMessageReceiptGroup
                    {
                        Label = ChatStrings.TxtChatUnReadLabel,
                        Type = ChatMessageReceiptGroup.GroupType.Unread,
                        Participants = response
                            .UnreadUserList
                            .Safe()
                            .ToViewModels()
                            .ToList()
                    });
                }
            }

            IsLoading = false;
        }

        public IMvxAsyncCommand<Guid?> ShowUserDetailCommand => new MvxAsyncCommand<Guid?>(DoShowUserDetailCommand);
        private Task DoShowUserDetailCommand(Guid? userId)
        {
            return UserProfileService.Instance.ShowUserProfile(userId);
        }

        public ChatMessagesDetailViewModel()
        {
            
        }

        #region Messaging

        /// <summary>
        /// It is created here so the first RegisterToChatMessageBus call has a container.
        /// UnregisterToChatMessageBus sets it to null, and the next register call recreates it.
        /// </summary>
        private System.Reactive.Disposables.CompositeDisposable _chatMessageBusDisposable = new System.Reactive.Disposables.CompositeDisposable();

        public override void ViewAppearing() {
            base.ViewAppearing();
            RegisterToChatMessageBus();
        }
        public override void ViewDisappearing() {
            base.ViewDisappearing();
            UnregisterToChatMessageBus();
        }

        private void RegisterToChatMessageBus()
        {
            // It is recreated after each disappear/appear cycle because unregistering leaves it
            // null.
            _chatMessageBusDisposable ??= new System.Reactive.Disposables.CompositeDisposable();
            _chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatUserJoinedObservable.Subscribe(ChatUserJoinedReceived));
        }

        private void UnregisterToChatMessageBus()
        {
            // Each subscription is disposed on its own before the container is cleared and
            // disposed, so no user-joined events reach this view model while it is hidden.
            foreach (var disposable in _chatMessageBusDisposable.ToList())
                disposable.Dispose();
            _chatMessageBusDisposable.Clear();
            _chatMessageBusDisposable?.Dispose();
            _chatMessageBusDisposable = null;
        }

        /// <summary>
        /// Moves a joined user from Unread to Read and keeps the sectioned list's index
        /// notifications in step with the groups.
        /// </summary>
        private void ChatUserJoinedReceived(ChatRoomConnectedUserPayloadSdo userPayloadSdo)
        {
            try
            {
                var user = userPayloadSdo.ConnectedUser;

                var unseenParticipantList = Participants?.FirstOrDefault(g => g.Type == ChatMessageReceiptGroup.GroupType.Unread);
                var seenParticipantList = Participants?.FirstOrDefault(g => g.Type == ChatMessageReceiptGroup.GroupType.Read);


                // Only users currently in the Unread group are moved. A user already in Read, or
                // not listed at all, is ignored, so repeated join events for the same user do
                // nothing after the first.
                var userThatSay = unseenParticipantList?.Participants?.FirstOrDefault(u => u.Id == user.Id);

                if (userThatSay != null)
                {
                    unseenParticipantList.Participants.Remove(userThatSay);

                    if (seenParticipantList == null)
                    {
                        seenParticipantList = new ChatMessageReceiptGroup
                        {
                            Label = ChatStrings.TxtChatReadLabel,
                            Type = ChatMessageReceiptGroup.GroupType.Read,
                            Participants = new List<ChatRoomDetailParticipantViewModel>()
                        };

                        // Inserting at 0 keeps Read ahead of Unread, matching the order Initialize
                        // builds. RaiseItemAdded tells section-aware views about the new group.
                        Participants.Insert(0, seenParticipantList);
                        Participants.RaiseItemAdded(0, seenParticipantList);
                    }

                    seenParticipantList.Participants.Add(userThatSay);

                    if (unseenParticipantList != null && unseenParticipantList.Participants.Count == 0)
                    {
                        Participants.Remove(unseenParticipantList);
                        // Index 1 is correct here because the Read group is at index 0 by this
                        // point, whether it already existed or was just inserted.
                        Participants.RaiseItemRemoved(1, unseenParticipantList);
                    }

                    // The inner Participants lists are plain List instances and raise no change
                    // events, so this property change makes bound views re-read the groups.
                    RaisePropertyChanged(() => Participants);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so they do not leave this bus callback.
                AppLogger.Instance.TrackException(ex);
            }
        }

        #endregion
    }
}
