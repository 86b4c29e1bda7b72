/*
 * Connects the chat view model to two event sources: a messenger for room switches and upload
 * progress, and the ChatMessageBus observables for messages, reactions, system events, typing and
 * participant presence. Bus subscriptions are collected in one CompositeDisposable so that
 * UnregisterToChatMessageBus can tear them down together. When a page of room messages arrives, it
 * is either merged into GroupedMessages or used to build it. The handler then processes deletions,
 * retries, caching, the last message and link previews, and finally viewership and participants.
 * The presence handlers share usersViewStatesLock whenever they read or replace UsersViewStates.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reactive;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Cdn;

namespace Eltaria.Mobile.Core.ViewModels.Chat
{
    public partial class ChatMessagesViewModel : BaseViewModel<ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>, IChatMessagesViewModel
    {
        #region Public Methods

        /// <summary>
        /// Room changes are subscribed with SubscribeOnMainThread and upload progress with plain
        /// Subscribe. Their tokens are written by reference into fields, so each subscription lasts
        /// as long as its field holds the token.
        /// </summary>
        private void RegisterToChatMessageBus()
        {
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<ChangeCurrentChatRoomMessage>(ref this._changeCurrentRoomToken, this.ChangeCurrentRoomMessageReceived);
            EltariaMvxMessenger.Instance.Subscribe<ChatUploadProgressMessage>(ref this._chatUploadProgressMessageToken, this.OnChatUploadProgressMessageReceived);

            // The composite is created lazily because UnregisterToChatMessageBus sets the field to
            // null, so registering again gets a fresh container.
            if (this._chatMessageBusDisposable == null)
            {
                this._chatMessageBusDisposable = new CompositeDisposable();
            }

            // ChatMessageBus subscriptions
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatMessageListObservable.Subscribe(ChatMessageListReceived));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatMessageReceivedObservable.Subscribe(ChatMessageReceived));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatMessageConfirmedObservable.Subscribe(ChatMessageConfirmed));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatMessageDeletedObservable.Subscribe(ChatMessageDeleted));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatMessageReactionCreatedObservable.Subscribe(ChatMessageReactionCreated));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatMessageReactionDeletedObservable.Subscribe(ChatMessageReactionDeleted));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatSystemMessageObservable.Subscribe(ChatSystemMessageReceived));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatRoomNameChangedObservable.Subscribe(ChatRoomNameChangedMessageReceived));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatRoomPictureChangedObservable.Subscribe(ChatRoomPictureChangedMessageReceived));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.UserLeftRoomObservable.Subscribe(UserLeftRoomMessageReceived));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.IsTypingObservable.Subscribe(IsTypingMessageReceived));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.HasStoppedTypingObservable.Subscribe(HasStoppedTypingMessageReceived));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatUserLeftObservable.Subscribe(UserLeftMessageReceived));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatUserJoinedObservable.Subscribe(UserJoinedMessageReceived));
            this._chatMessageBusDisposable.Add(ChatMessageBus.Instance.ChatRoomUsersObservable.Subscribe(UsersMessageReceived));
        }

        /// <summary>
        /// Records a disconnect on a participant already in the list. When no list exists yet, the
        /// list is seeded with only the disconnected user.
        /// </summary>
        private void UserLeftMessageReceived(ChatRoomDisconnectedUserPayloadSdo sdo)
        {
            lock (this.usersViewStatesLock)
            {
                // Update participant with its leaveDate
                if (this.UsersViewStates != null)
                {
                    // Participants are matched by Id. A user who is not in an existing list is
                    // ignored, not added.
                    ChatRoomParticipantSdo alreadyReceivedUser = this.UsersViewStates.FirstOrDefault(u => u.Id == sdo.DisconnectedUser.Id);
                    if (alreadyReceivedUser != null)
                    {
                        // The leave time comes from the device clock in UTC, while the join time
                        // in UserJoinedMessageReceived comes from the payload.
                        alreadyReceivedUser.LastLeaveDate = DateTime.Now.ToUniversalTime();
                    }
                }
                else
                {
                    this.UsersViewStates = new SocObservableCollection<ChatRoomParticipantSdo> { sdo.DisconnectedUser };
                }
            }
        }

        /// <summary>
        /// As an async void handler, this returns to the bus at its first await, so the viewership
        /// update and cache save finish after the bus callback has returned.
        /// </summary>
        private async void UserJoinedMessageReceived(ChatRoomConnectedUserPayloadSdo sdo)
        {
            lock (this.usersViewStatesLock)
            {
                // Update participant with its joinDate
                if (this.UsersViewStates != null)
                {
                    ChatRoomParticipantSdo alreadyReceivedUser = this.UsersViewStates.FirstOrDefault(u => u.Id == sdo.ConnectedUser.Id);
                    if (alreadyReceivedUser != null)
                    {
                        // Unlike the leave path, the join time is taken from the payload rather
                        // than from the device clock.
                        alreadyReceivedUser.LastJoinDate = sdo.ConnectedUser.LastJoinDate;
                    }
                }
                else
                {
                    this.UsersViewStates = new SocObservableCollection<ChatRoomParticipantSdo> { sdo.ConnectedUser };
                }
            }
            // The awaits sit outside the lock block because C# does not allow await inside a lock
            // statement.
            await this.ChangeUserViewerShip(sdo.ConnectedUser, false);
            await this.SaveMessagesInCache(false);
        }

        /// <summary>
        /// A full participant snapshot replaces UsersViewStates wholesale, and then viewership is
        /// recomputed. A null payload or null Users list is ignored, so the existing participants
        /// stay in place.
        /// </summary>
        private async void UsersMessageReceived(ChatRoomUsersPayloadSdo sdo)
        {
            if (sdo?.Users != null)
            {
                lock (this.usersViewStatesLock)
                {
                    this.UsersViewStates = new SocObservableCollection<ChatRoomParticipantSdo>(sdo.Users);
                }
                await this.InitViewership(false);
            }
        }

        private void UnregisterToChatMessageBus()
        {
            // The loop iterates over a copy so that the composite is not enumerated while its
            // contents are disposed.
            foreach (var disposable in this._chatMessageBusDisposable.ToList())
            {
                disposable.Dispose();
            }
            this._chatMessageBusDisposable.Clear();
            this._chatMessageBusDisposable?.Dispose();
            // Nulling the field is what lets RegisterToChatMessageBus create a new composite on
            // the next registration.
            this._chatMessageBusDisposable = null;
        }

        #endregion

        /// <summary>
        /// Handles a page of messages for a room and drives the whole refresh sequence. Every step
        /// after the guard runs in the order written, because later steps read GroupedMessages as
        /// earlier steps leave it.
        /// </summary>
        private async void ChatMessageListReceived(ChatMessageListPayloadSdo message)
        {
            // Pages for other rooms are dropped. Pages that arrive while an earlier page is still
            // being processed are also dropped, not queued.
            if (this.RoomId != message.TargetedGroupId || this.IsProcessingMessageList)
            {
                return;
            }

            // The flag is set before the first await, so any page delivered during the awaits
            // below is rejected by the guard.
            this.IsProcessingMessageList = true;
            bool needsToAddMessages = false;

            // The first request of a session defaults to a page size of 50. Later pages only
            // replace the continuation token.
            if (this.CurrentRequest == null)
            {
                this.CurrentRequest = new GetRoomMessagesRequest();
                this.CurrentRequest.Count = 50;
            }

            // Save continuation token
            this.CurrentRequest.ContinuationToken = message.ContinuationToken ?? string.Empty;

            // Each payload message is converted to a view model using the room id and room key.
            List<ChatDialogMessageViewModel> messagesViewModels = message.Messages.Safe().Select(m => m.ToViewModel(this.RoomId, this.RoomKey)).ToList();

            // Fill / merge data to flat list if needed
            if (this.GroupedMessages != null && this.GroupedMessages.Any())
            {
                // Retry reconciliation runs before the merge, so CheckMessagesToAdd sees the
                // updated local messages.
                this.CheckIfRetryAlreadyConfirmed(messagesViewModels);

                // This is true when the page contained ids that were not already shown, and it is
                // later passed to InitViewership.
                needsToAddMessages = await this.CheckMessagesToAdd(messagesViewModels);
                this.UpdateMessagesImage(messagesViewModels);
                this.UpdateReactions(messagesViewModels);
            }
            else
            {
                // On first load, messages are grouped by local calendar day, with the newest day
                // first and the newest message first within each day. For example, in a UTC+2
                // zone, messages at 21:30 and 22:30 UTC on the same UTC date become 23:30 and
                // 00:30 local time, so they fall into two sections.
                this.GroupedMessages = new SectionedObservableCollection<ChatDialogGroupedMessagesViewModel>(
                    messagesViewModels.Safe().GroupBy(m => m.CreatedAt.ToLocalTime().Date).OrderByDescending(m => m.Key)
                    .Select(g =>
                        new ChatDialogGroupedMessagesViewModel()
                        {
                            Date = g.Key.Date,
                            Messages = new SocObservableCollection<ChatDialogMessageViewModel>(

                                g.OrderByDescending(m => m.CreatedAt.ToLocalTime())
                                .Select(m => m).ToList())
                        }));

                this.ResetSectionIndexes();
            }

            // Check messages to delete
            await this.CheckMessagesToDelete(messagesViewModels);

            // Retry to send local messages
            await this.RetrySendingMessages();

            // Save list to cache in case of logout
            await this.SaveMessagesInCache(false);

            // Set last message
            this.SetupLastMessage();

            // Preview links
            await this.SetupMessagesLinkPreviews();

            // Set ready loading
            this.IsProcessingMessageList = false;

            // MessagesLoaded is set before the room-created event is published, and
            // SignalrMessagesLoaded is set after it.
            this.MessagesLoaded = true;
            // if there is a last message => it means to the viewModel that the room has been joined and created on the signalR side
            ChatMessagePayloadSdo lastMessagePayload = null;
            // The room-created event carries the room id as both RoomId and AcknowledgmentId. Its
            // picture is derived from the conversation type, media short id and other participant
            // id taken from the navigation data.
            if (this.Result.LastMessage != null)
            {
                lastMessagePayload = new ChatMessagePayloadSdo()
                {
                    Id = this.Result.LastMessage.Id,
                    Date = this.Result.LastMessage.CreatedAt,
                    Message = this.Result.LastMessage.Text,
                };
                ChatMessageBus.Instance.ChatRoomCreatedMessageReceived(new ChatRoomCreatedPayloadSdo()
                {
                    ConversationType = this.ConversationType,
                    MediaShortId = this._nav.MediaShortId,
                    OtherParticipantId = this._nav.OtherParticipantId,
                    RoomId = this.RoomId,
                    AcknowledgmentId = this.RoomId,
                    RoomName = RoomName,
                    RoomPicture = ImageCdnService.Instance.GetChatRoomImage(this.ConversationType, this._nav.MediaShortId, this._nav.OtherParticipantId),
                    LastMessage = lastMessagePayload
                });
            }

            this.SignalrMessagesLoaded = true;

            // Viewership is initialised only after the list is complete, and participants are
            // loaded last.
            await this.InitViewership(needsToAddMessages);
            await this.LoadParticipants(true);
        }

        /// <summary>
        /// Compare two message list (the one from the presentation layer and another one coming from the cache).
        /// </summary>
        /// <param name="messagesViewModels">The messages view models.</param>
        /// <returns></returns>
        private async Task<bool> CheckMessagesToAdd(List<ChatDialogMessageViewModel> messagesViewModels)
        {
            try
            {
                if (this.GroupedMessages != null && this.GroupedMessages.Any())
                {
                    // The comparer keys on Id only, so incoming messages whose Id already appears
                    // in any section are removed. Being a set operation, Except also collapses
                    // duplicate incoming ids. The remainder is sorted oldest first. For example,
                    // if the incoming ids are {1, 2, 3} and {2, 3} are shown, only 1 is left.
                    List<ChatDialogMessageViewModel> messagesToAdd =
                        messagesViewModels
                            .Except(this.GroupedMessages.SelectMany(g => g.Messages).ToList(), new GenericComparer<ChatDialogMessageViewModel>(m => new { m.Id })).OrderBy(g => g.CreatedAt.ToLocalTime()).ToList();


                    // Check messages to add, if there are ones send by user (already in the list, but without Id..)
                    foreach (var messageToAdd in messagesToAdd.ToList())
                    {
                        // A message the user sent locally has no server Id yet, so it is found by
                        // AcknowledgmentId among messages that are still sending or have failed.
                        ChatDialogMessageViewModel sentBeforeAck = this.GroupedMessages.SelectMany(g => g.Messages).Safe().FirstOrDefault(
                            m => m?.AcknowledgmentId == messageToAdd?.AcknowledgmentId && (m?.MessageState == BaseMessageViewModel.State.IsSending || m?.MessageState == BaseMessageViewModel.State.Failed));

                        // A local match is promoted in place by taking the server Id and the Sent
                        // state, so the confirmed message does not appear twice.
                        if (sentBeforeAck != null)
                        {
                            // Update data (ack must have already been set)
                            sentBeforeAck.Id = messageToAdd.Id;
                            sentBeforeAck.MessageState = BaseMessageViewModel.State.Sent;
                            sentBeforeAck.IsUploading = false;
                            sentBeforeAck.StopTimer(); // Stop the timer in case it has not been deleted
                            // The local image file is deleted only on iOS. Android keeps it for
                            // its caching mechanism.
                            if (sentBeforeAck.ContainsImage && sentBeforeAck.Image != null && EltariaApp.Instance.CurrentDevice.IsIos)
                            {
                                // Delete image only on IOS
                                // Android must keep the VM link for the caching mechanism
                                string path = sentBeforeAck.Image.MediaInfos.Path;
                                if (File.Exists(path))
                                {
                                    File.Delete(path);
                                }
                            }
                        }
                        else
                        {
                            // It has not the acknowledgment id instantiated
                            // It is simple message so we add it to the list
                            await this.AddMessage(messageToAdd, false);
                        }
                    }

                    // The count includes messages that were reconciled with local sends, so this
                    // returns true even when nothing new was inserted.
                    return messagesToAdd.Count > 0;
                }

                return false;
            }
            catch (Exception exception)
            {
                // Any failure is logged and reported as no additions, so the list handler carries
                // on with its remaining steps.
                AppLogger.Instance.TrackException(exception);
                return false;
            }
        }


        /// <summary>
        /// Passes on only the incoming messages whose state is Deleted. Exceptions are logged and
        /// not rethrown, so ChatMessageListReceived continues to its retry and cache steps.
        /// </summary>
        private async Task CheckMessagesToDelete(List<ChatDialogMessageViewModel> messagesViewModels)
        {
            try
            {
                List<ChatDialogMessageViewModel> messagesToDelete = messagesViewModels.Where(m => m.MessageState == BaseMessageViewModel.State.Deleted).ToList();
                if (messagesToDelete.Any())
                {
                    await this.HandleDeletedMessagesFromList(messagesToDelete);
                }
            }
            catch (Exception exception)
            {
                AppLogger.Instance.TrackException(exception);
            }

        }
    }
}
