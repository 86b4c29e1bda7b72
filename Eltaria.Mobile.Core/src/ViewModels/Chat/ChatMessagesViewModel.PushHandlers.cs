/*
 * Reacts to chat push payloads and bus messages for the room this view model shows. Most handlers
 * first drop payloads whose target id differs from RoomId, then update bound state. Reaction
 * payloads rebuild one message's reactions and refresh caches. System messages are appended to
 * GroupedMessages and may trigger a participant reload. Name, picture and typing events update
 * single properties, and the nested Navigation class carries the parameters used to open the
 * screen.
 */
using System.Reactive.Disposables;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging.Chat;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Chat;

public partial class ChatMessagesViewModel : BaseViewModel<ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>, IChatMessagesViewModel
{
    #region Fields
    private CompositeDisposable _chatMessageBusDisposable = new();
    private readonly object usersViewStatesLock = new();
    private readonly object viewedByUsersLock = new();
    #endregion

    #region Push Message Handlers (private)
    /// <summary>
    /// Replaces the target message's whole ReactionsViewModel with one built from the payload's
    /// list. Reactions are sorted by ascending count, ties newest first, so counts 3, 1 (older) and
    /// 1 (newer) show as newer 1, older 1, then 3. MyReactionType is copied from the previous
    /// instance, since the payload list does not set it here.
    /// </summary>
    private async void ChatMessageReactionCreated(ChatMessageReactionCreatedPayloadSdo message)
    {
        if (RoomId != message.TargetedGroupId)
        {
            return;
        }

        try
        {
            // Flattens every group and takes the first live message with the payload id; deleted
            // messages are skipped, so a reaction on one is ignored.
            var messageToModify = GroupedMessages
                        .Safe()
                        .SelectMany(g => g.Messages.Safe())
                        .FirstOrDefault(m => m.Id == message.Id && m.MessageState != ChatDialogMessageViewModel.State.Deleted);

            if (messageToModify != null)
            {
                messageToModify.Reactions = new ReactionsViewModel
                {
                    GroupKey = RoomKey,
                    GroupId = RoomId,
                    AllReactions = new SocObservableCollection<ReactionViewModel>(message.Reactions.OrderBy(g => g.Count).ThenByDescending(g => g.UpdateDate).ToViewModels()),
                    MyReactionType = messageToModify.Reactions.MyReactionType,
                    ParentChat = messageToModify.ToOriginalReactions(),
                };

                // Raised explicitly after the assignment so bindings pick up the new Reactions
                // instance.
                await messageToModify.RaisePropertyChanged(() => messageToModify.Reactions);

                // The cached reactions for this message are cleared before the message list is
                // saved, so later loads do not return the old list.
                await ChatService.Instance.ClearReactionsCache(RoomKey, RoomId, messageToModify.Id);

                await SaveMessagesInCache(false);
            }
        }
        catch (Exception ex)
        {
            // As an async void handler, an uncaught exception here would not reach any caller, so
            // it is logged and swallowed.
            AppLogger.Instance.TrackException(ex);
        }
    }

    /// <summary>
    /// Identical rebuild to the created case: the payload's list replaces the old one wholesale, so
    /// the same code serves removals.
    /// </summary>
    private async void ChatMessageReactionDeleted(ChatMessageReactionDeletedPayloadSdo message)
    {
        if (RoomId != message.TargetedGroupId)
        {
            return;
        }

        try
        {
            var messageToModify = GroupedMessages
                        .Safe()
                        .SelectMany(g => g.Messages.Safe())
                        .FirstOrDefault(m => m.Id == message.Id && m.MessageState != ChatDialogMessageViewModel.State.Deleted);

            if (messageToModify != null)
            {
                messageToModify.Reactions = new ReactionsViewModel
                {
                    GroupKey = RoomKey,
                    GroupId = RoomId,
                    AllReactions = new SocObservableCollection<ReactionViewModel>(message.Reactions.OrderBy(g => g.Count).ThenByDescending(g => g.UpdateDate).ToViewModels()),
                    MyReactionType = messageToModify.Reactions.MyReactionType,
                    ParentChat = messageToModify.ToOriginalReactions(),
                };

                await messageToModify.RaisePropertyChanged(() => messageToModify.Reactions);

                await ChatService.Instance.ClearReactionsCache(RoomKey, RoomId, messageToModify.Id);

                await SaveMessagesInCache(false);
            }
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }
    /// <summary>
    /// Updates Result.LastMessage and appends the system message, reloading participants for
    /// membership changes.
    /// </summary>
    private async void ChatSystemMessageReceived(ChatSystemMessagePayloadSdo message)
    {
        if (RoomId != message.TargetedGroupId)
        {
            return;
        }

        // EncryptedUserJoined only re-enables sending and returns, so it is neither shown nor
        // causes a reload, even though ShouldReloadParticipants lists it.
        if(message.GetSystemMessageType() == ChatSystemMessageType.EncryptedUserJoined)
        {
            CanSendMessages = true;
            return;
        }

        // Result is created lazily so the last message can be reported back even if nothing set it
        // earlier.
        Result ??= new ChatRoomDetailViewModel.Result(RoomId);
        var dialogMessageViewModel = message.ToViewModel(RoomId, RoomKey);

        Result.LastMessage = dialogMessageViewModel;

        // Ensures the collection exists before AddMessage appends to it.
        GroupedMessages ??= new();
        await AddMessage(dialogMessageViewModel, true);

        if (ShouldReloadParticipants(message))
        {
            await LoadParticipants(true);
        }
    }

    /// <summary>
    /// Null yields false; only member join, leave, invite, kick and admin changes return true.
    /// </summary>
    private bool ShouldReloadParticipants(ChatSystemMessagePayloadSdo chatSystemMessage)
    {
        if (chatSystemMessage == null)
        {
            return false;
        }

        switch (chatSystemMessage.GetSystemMessageType())
        {
            case ChatSystemMessageType.UserInvitedBy:
            case ChatSystemMessageType.UserKickedBy:
            case ChatSystemMessageType.UserJoinedRoom:
            case ChatSystemMessageType.UserLeftRoom:
            case ChatSystemMessageType.EncryptedUserInvited:
            case ChatSystemMessageType.EncryptedUserJoined:
            case ChatSystemMessageType.AdminAdded:
            case ChatSystemMessageType.AdminRemoved:
                return true;
            default:
                return false;
        }
    }

    private void ChatRoomNameChangedMessageReceived(ChatRoomNameChangedPayloadSdo message)
    {
        if (RoomId != message.RoomId)
        {
            return;
        }

        RoomName = message.RoomName;
    }

    private void ChatRoomPictureChangedMessageReceived(ChatRoomPictureChangedPayloadSdo message)
    {
        if (RoomId != message.RoomId)
        {
            return;
        }

        // The image depends on the navigation's conversation type and other participant, not only
        // on the payload's picture id.
        GroupImage = ImageCdnService.Instance.GetChatRoomImage(_nav.ConversationType, message.RoomPictureShort, _nav.OtherParticipantId);
    }

    /// <summary>
    /// Unlike the payload handlers, no room check is made; the left flag is mirrored into both
    /// HasUserLeft and Result, and participants always reload.
    /// </summary>
    private async void UserLeftRoomMessageReceived(UserLeftRoomMessage message)
    {
        HasUserLeft = message.Result.HasUserLeft;
        Result ??= new ChatRoomDetailViewModel.Result(RoomId);
        Result.HasUserLeft = message.Result.HasUserLeft;
        await LoadParticipants(true);
    }

    /// <summary>
    /// Forwarded as is; no RoomId check is made in this handler.
    /// </summary>
    private void IsTypingMessageReceived(IsTypingChatMessagePayloadSdo payload)
    {
        IsTypingViewModel.IsTyping(payload);
    }

    private void HasStoppedTypingMessageReceived(HasStoppedTypingChatMessagePayloadSdo payload)
    {
        IsTypingViewModel.HasStoppedTyping(payload);
    }
    #endregion 

    #region Navigation
    /// <summary>
    /// Parameters for opening the chat screen.
    /// </summary>
    public class Navigation
    {
        public string Title { get; set; }
        public PushGroupKeySdo GroupKey { get; set; }
        public Guid RoomId { get; set; }
        public Guid AcknowledgmentId { get; set; }
        public string MediaShortId { get; set; }
        public RoomConversationTypeSdo ConversationType { get; set; }
        public Guid? OtherParticipantId { get; set; }
        public bool IsMuted { get; set; }
        public Type ViewModelFromType { get; set; }
        public RoomEncryptionTypeSdo EncryptionType { get; set; }

        /// <summary>
        /// Full form for opening a room; encryption defaults to ClearText and the other participant
        /// to null when not given.
        /// </summary>
        public Navigation(RoomConversationTypeSdo conversationType,
            string title,
            PushGroupKeySdo groupKey,
            Guid roomId,
            string mediaShortId,
            bool isMuted,
            Type viewModelFromType,
            RoomEncryptionTypeSdo encryptionType = RoomEncryptionTypeSdo.ClearText,
            Guid? otherParticipantId = null)
        {
            ConversationType = conversationType;
            Title = title;
            GroupKey = groupKey;
            RoomId = roomId;
            MediaShortId = mediaShortId;
            OtherParticipantId = otherParticipantId;
            IsMuted = isMuted;
            ViewModelFromType = viewModelFromType;
            EncryptionType = encryptionType;
        }

        /// <summary>
        /// Acknowledgment form: only title, acknowledgment id and the ChatRoom group key are set,
        /// so RoomId stays Guid.Empty and the remaining properties keep their default values.
        /// </summary>
        public Navigation(string title, Guid acknowledgmentId)
        {
            Title = title;
            GroupKey = PushGroupKeySdo.ChatRoom;
            AcknowledgmentId = acknowledgmentId;
        }
    }
    #endregion
}
