/*
 * Keeps the chat room's grouped message list in step with room events. It records which
 * participants have viewed up to a message, removes messages, clears last-message flags and folds
 * runs of system messages into one expandable entry. A user with no message to attach a view mark
 * to is parked in UsersWithoutMessageViewership; a later call flagged as a left-over user takes
 * them out once a message is found. Messenger subscriptions route room switches, handled on the
 * main thread, and upload progress into this class. A room switch unregisters from the chat bus,
 * clears the list, leaves the old room, rewrites the room fields, then joins the new room while
 * participants load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Video;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.DataObject.WebAPI.ApiRequests.HistoryLog;
using Eltaria.DataObject.WebAPI.ApiRequests.Video;
using Eltaria.DataObject.WebAPI.ApiRequests.VideoNotification;
using Eltaria.Mobile.Client.Interfaces.Common;
using Eltaria.Mobile.Client.Responses;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Services.Notification;
using Eltaria.Mobile.Common.Services.Sound;
using Eltaria.Mobile.Core.MvxInteractions.SciChat.Request;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.PluginElements.ExtendedMessageContent;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Chat.Interfaces;
using Eltaria.Mobile.Core.Services.Polling;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Competition;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Motd.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Motd.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Player.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Message.Interfaces.Base;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Messenging.General;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Visitors;
using Eltaria.Signal.Services;

namespace Eltaria.Mobile.Core.ViewModels.Chat
{
    public partial class ChatMessagesViewModel : BaseViewModel<ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>, IChatMessagesViewModel
    {
        #region Viewership helper methods

        private void AddUserViewerShip(ChatRoomParticipantSdo user, bool isLeftOverUser = false)
        {
            if (GroupedMessages is null || user is null || user.Id == EltariaApp.Instance.CurrentUserProfile.User.Id)
            {
                //No user or no messages
                return;
            }

            // Takes the first message in group order that was delivered (not sending, not failed)
            // and is not a system message. A connected user can match any such message; a
            // disconnected one only messages created before their last leave time in local time.
            // If LastLeaveDate is null, the lifted comparison is false for every message, so that
            // user matches nothing.
            var lastMessage = GroupedMessages.SelectMany(g => g.Messages).FirstOrDefault(m =>
                user.IsConnected ? m.MessageState != BaseMessageViewModel.State.IsSending &&
                                   m.MessageState != BaseMessageViewModel.State.Failed &&
                                   m.Type != ChatDialogMessageType.System : m.CreatedAt < user.LastLeaveDate?.ToLocalTime() &&
                                                                            m.MessageState != BaseMessageViewModel.State.IsSending &&
                                                                            m.MessageState != BaseMessageViewModel.State.Failed &&
                                                                            m.Type != ChatDialogMessageType.System);


            // A user whose own message is the match gets no viewer mark and is not parked either.
            if (lastMessage is not null && lastMessage.CreatorId == user.Id)
            {
                return;
            }

            // The viewer lists and the parked-user collection change only inside this lock, so two
            // calls through this method cannot both pass the Any check and add the same user.
            lock (viewedByUsersLock)
            {
                if (lastMessage is not null)
                {
                    // A message with no viewers yet gets a new list holding just this user;
                    // otherwise the user is added only if no entry has the same UserId, so
                    // repeated calls do not duplicate a viewer.
                    if (lastMessage.ViewedByUsersList is null)
                    {
                        lastMessage.ViewedByUsersList = new MvxObservableCollection<ChatViewerViewModel>
                        {
                            new ChatViewerViewModel(new UserImageViewModel(user.Id, true), user.LastLeaveDate?.ToLocalTime())
                        };
                    }
                    else if (!lastMessage.ViewedByUsersList.Any(u => u.UserImage.UserId == user.Id))
                    {
                        try
                        {
                            lastMessage.ViewedByUsersList.Add(new ChatViewerViewModel(new UserImageViewModel(user.Id, true), user.LastLeaveDate?.ToLocalTime()));
                        }
                        catch (Exception e)
                        {
                            // An exception from the add is logged and swallowed, so the left-over
                            // removal below still runs.
                            AppLogger.Instance.TrackException(e);
                        }
                    }

                    // A left-over user who now has a message is taken out of the parked
                    // collection. Matching is by Id, so a different instance of the same
                    // participant is still removed.
                    if (isLeftOverUser && UsersWithoutMessageViewership?.Any() == true)
                    {
                        var userToRemove = UsersWithoutMessageViewership.FirstOrDefault(u => u.Id == user.Id);
                        if (userToRemove is not null)
                        {
                            UsersWithoutMessageViewership.Remove(userToRemove);
                        }
                    }
                }
                else
                {
                    // With no matching message, an ordinary call parks the user and creates the
                    // collection on first use; a left-over call leaves the user parked and changes
                    // nothing.
                    if (!isLeftOverUser)
                    {
                        UsersWithoutMessageViewership ??= new SocObservableCollection<ChatRoomParticipantSdo>();
                        UsersWithoutMessageViewership.Add(user);
                    }
                }
            }
        }
        #endregion
        
        private void RemoveMessageFromList( ChatDialogMessageViewModel messageViewModel)
        {
            // The group is found by Id or AcknowledgmentId, but the removal uses the passed
            // instance. If the group holds only an entry that is not equal to it, IndexOf returns
            // -1 and nothing is removed.
            var targetGroup = GroupedMessages.FirstOrDefault(g => g.Messages.Any(m => m.Id == messageViewModel.Id || m.AcknowledgmentId == messageViewModel.AcknowledgmentId));
            if (targetGroup is null)
            {
                return;
            }
            
            var groupIndex = GroupedMessages.IndexOf(targetGroup);
            var oldIndex = targetGroup.Messages.IndexOf(messageViewModel);
            if (oldIndex < 0)
            {
                return;
            }
            
            GroupedMessages[groupIndex].Messages.Remove(messageViewModel);
            // oldIndex is the position inside the group, not across the sectioned list, and is
            // captured before removal because it cannot be found afterwards.
            GroupedMessages.RaiseItemRemoved(oldIndex, messageViewModel);
        }

        private void ResetLastMessage()
        {
            // ToList fixes the set of flagged messages before any flag is cleared, so the query is
            // not still being enumerated while flags change.
            foreach (var message in GroupedMessages.Safe().SelectMany(g => g.Messages).Where(g => g.IsLastMessage).ToList())
            {
                message.IsLastMessage = false;
            }
        }

        /// <summary>
        /// Appends the message only when it is a system message and returns the collection,
        /// creating one if messages is null. ManageSystemMessages passes a non-null collection and
        /// ignores the return value, relying on the in-place add.
        /// </summary>
        private SocObservableCollection<ChatDialogMessageViewModel> CheckAndRepaceSystemMessages(ChatDialogMessageViewModel message, SocObservableCollection<ChatDialogMessageViewModel> messages, ChatDialogGroupedMessagesViewModel vm)
        {
            if (messages is null)
            {
                messages = new SocObservableCollection<ChatDialogMessageViewModel>();
            }
            if (message.Type == ChatDialogMessageType.System)
            {
                messages.Add(message);
            }

            return messages;
        }

        /// <summary>
        /// In each group, five or more system messages are replaced by one expandable entry. Four
        /// stay as they are. With seven, the seven are removed and one entry goes in at the first
        /// one's position.
        /// </summary>
        private void ManageSystemMessages()
        {
            foreach (var m in GroupedMessages)
            {
                SocObservableCollection<ChatDialogMessageViewModel> systemMessages = new SocObservableCollection<ChatDialogMessageViewModel>();
                foreach (var msg in m.Messages)
                {
                    CheckAndRepaceSystemMessages(msg, systemMessages, m);
                }

                if (systemMessages.Any() && systemMessages.Count >= 5)
                {
                    // Each collected system message is removed on its own, so ordinary messages
                    // between them stay in place.
                    var index = m.Messages.IndexOf(systemMessages.FirstOrDefault());
                    // The index was taken before any removal, and every removed message sits at or
                    // after it, so earlier messages keep their positions. Example: [A, S1, B, S2,
                    // S3, S4, S5] gives index 1; after removal the group is [A, B], and inserting
                    // at 1 gives [A, G, B].
                    foreach (var sm in systemMessages)
                    {
                        m.Messages.Remove(sm);
                    }
                    // The entry shows the last collected message's text and time, with a label
                    // built from that text and the count. It counts as the last message if any
                    // folded message was.
                    m.Messages.Insert(index, new GroupedSystemMessageViewModel()
                    {
                        Text = systemMessages.LastOrDefault()!.Text, 
                        SystemMessages = systemMessages,
                        IsShowingMessageList = false,
                        GroupLabel = string.Format(ChatStrings.TxtShowSystemMessagesLabel, systemMessages.LastOrDefault()!.Text, systemMessages.Count),
                        IsLastMessage = systemMessages.Any(sm => sm.IsLastMessage),
                        CreatedAt = systemMessages.LastOrDefault()!.CreatedAt.ToLocalTime()
                    });
                }
            }

            // Only on iOS is a change notification for the whole GroupedMessages property raised
            // after folding; elsewhere nothing extra is raised here.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                RaisePropertyChanged(() => GroupedMessages);
            }
        }
        
        #region Message Subscription Helpers
        private void SubscribeToMessages()
        {
            // Room switches are delivered on the main thread, where the handler replaces the bound
            // list; upload progress uses a plain Subscribe with no thread chosen here.
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ChangeCurrentChatRoomMessage>(ref _changeCurrentRoomToken,ChangeCurrentRoomMessageReceived);
            EltariaMvxMessenger.Instance.Subscribe<ChatUploadProgressMessage>(ref _chatUploadProgressMessageToken, OnChatUploadProgressMessageReceived);
        }

        private void UnsubscribeToMessages()
        {
            // Releases the tokens that SubscribeToMessages stored, through the same ref fields.
            EltariaMvxMessenger.Instance.Unsubscribe<ChangeCurrentChatRoomMessage>(ref _changeCurrentRoomToken);
            EltariaMvxMessenger.Instance.Unsubscribe<ChatUploadProgressMessage>(ref _chatUploadProgressMessageToken);
        }

        private async void ChangeCurrentRoomMessageReceived(ChangeCurrentChatRoomMessage message)
        {
            MessagesLoaded = false;
            // The chat bus is unregistered before the list is replaced and the old room is left.
            // It is registered again only after that, so this whole stretch runs without it.
            UnregisterToChatMessageBus();
            GroupedMessages = new SectionedObservableCollection<ChatDialogGroupedMessagesViewModel>();
            // LeaveRoom is awaited before RoomId and the other room fields are overwritten, so it
            // runs while they still describe the previous room.
            await LeaveRoom();
            RegisterToChatMessageBus();
            RoomId = message.RoomId;
            // GetNotificationId is called only once RoomId holds the new room.
            NotificationId = GetNotificationId();
            RoomName = message.RoomName;
            RoomKey = message.GroupKey;
            IsCompetitionRoom = RoomKey == PushGroupKeySdo.CompetitionRoom;
            IsMuted = message.IsMuted;
            ConversationType = message.ConversationType;
            _nav.OtherParticipantId = message.OtherParticipantId;
            _nav.MediaShortId = message.MediaShortId;
            GroupImage = ImageCdnService.Instance.GetChatRoomImage(message.ConversationType, message.MediaShortId,
                message.OtherParticipantId);

            // Participant paging restarts at page 1 with 50 per page for the new room.
            CurrentParticipantsRequest = new GetParticipantsListRequest
                { Count = 50, Page = 1 };

            // Participant loading starts unawaited so it runs alongside JoinRoom, and is awaited
            // afterwards so its exception surfaces here. As an async void handler, this method
            // returns no task to the messenger.
            var loadParticipantsTask = LoadParticipants(true);
            await JoinRoom();
            await loadParticipantsTask;
        }
        
        private void OnChatUploadProgressMessageReceived(ChatUploadProgressMessage message)
        {
            // Both lookups match on AcknowledgmentId; if no message carries that id, the update is
            // dropped.
            if (GroupedMessages.FirstOrDefault(g => g.Messages.Any(m => m.AcknowledgmentId == message.AcknowledgementId)) is not { } group)
            {
                return;
            }

            if (group.Messages.FirstOrDefault(m => m.AcknowledgmentId == message.AcknowledgementId) is not { } target)
            {
                return;
            }

            // message.Progress is a byte increment added to the running total. Example: TotalBytes
            // 1000, Progress 400, increment 300 gives 700 and 70%. An increment of 700 would pass
            // 1000, so the percentage becomes 100, IsUploading false, and target.Progress stays
            // 400.
            if (message.Progress + target.Progress > target.TotalBytes)
            {
                message.Progress = target.TotalBytes;
                target.ProgressPercentage = 100;
                target.IsUploading = false;
                return;
            }

            // An increment that lands exactly on TotalBytes comes here, giving 100% with
            // IsUploading set to true.
            target.Progress += message.Progress;
            target.ProgressPercentage = (int)Math.Round((double)target.Progress / target.TotalBytes * 100);
            target.IsUploading = true;
        }

        #endregion
    }
}
