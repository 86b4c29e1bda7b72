using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Renlaro.Eltaria.Mobile.Droid.ViewModels.Competition;

namespace Eltaria.Mobile.Core.ViewModels.Chat;

/// <summary>
/// The room's start and end, the cache timer, and the helpers the other pieces of this view model
/// call: re-sending pending messages, placing a message in its day section and matching a
/// participant with the message they last saw.
/// </summary>
public partial class ChatMessagesViewModel
{
    /// <summary>
    /// Takes the room from the navigation parameter, then loads its participants while joining it.
    /// The messages arrive afterwards, through the chat message bus, as one list.
    /// </summary>
    private async Task InitializeLogic()
    {
        try
        {
            RoomId = _nav.RoomId;
            // Depends on RoomId, so it must follow that assignment.
            NotificationId = GetNotificationId();
            RoomName = _nav.Title;
            RoomKey = _nav.GroupKey;
            IsCompetitionRoom = RoomKey == PushGroupKeySdo.CompetitionRoom;
            IsMuted = _nav.IsMuted;
            ConversationType = _nav.ConversationType;
            RoomEncryptionType = _nav.EncryptionType;
            IsSecretRoom = _nav.EncryptionType != RoomEncryptionTypeSdo.ClearText;
            GroupImage = ImageCdnService.Instance.GetChatRoomImage(_nav.ConversationType, _nav.MediaShortId, _nav.OtherParticipantId);

            Result ??= new ChatRoomDetailViewModel.Result(RoomId);
            MessagesToDelete = new List<ChatDialogMessageViewModel>();
            BottomBarViewModel = new ChatBottomBarViewModel(this) { IsAdmin = IsAdmin };
            IsTypingViewModel = new ChatIsTypingViewModel();
            CurrentParticipantsRequest = new GetParticipantsListRequest { Count = 50, Page = 1 };

            // On iOS the picker and recorder handlers follow the view's appearing; elsewhere they
            // stay attached for the view model's life.
            if (!EltariaApp.Instance.CurrentDevice.IsIos)
            {
                RegisterEvents();
            }

            var loadParticipantsTask = LoadParticipants(true);
            await JoinRoom();
            await loadParticipantsTask;
        }
        catch (Exception ex)
        {
            ManageViewModelException(ex);
        }
    }

    /// <summary>
    /// Leaves the room and drops every subscription. A pending cache write is done at once.
    /// </summary>
    private async void DoViewDestroy(bool viewFinishing)
    {
        if (!viewFinishing)
        {
            return;
        }

        UnsubscribeToMessages();
        UnregisterToChatMessageBus();
        UnregisterEvents();
        _isTypingDisposable?.Dispose();
        _isTypingDisposable = null;

        if (_messageCacheTimer != null)
        {
            var pendingSave = _messageCacheTimer.Enabled;
            _messageCacheTimer.Stop();
            if (pendingSave)
            {
                await SaveMessagesInCache(true);
            }
        }

        try
        {
            await LeaveRoom();
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }

    /// <summary>
    /// (Re)starts the one-shot cache timer: calls closer than the interval end in one write.
    /// </summary>
    private void StartTimer()
    {
        if (_messageCacheTimer == null)
        {
            _messageCacheTimer = new System.Timers.Timer(_cacheTimerIntervalMilliseconds) { AutoReset = false };
            _messageCacheTimer.Elapsed += async (_, _) => await SaveMessagesInCache(true);
        }

        _messageCacheTimer.Stop();
        _messageCacheTimer.Start();
    }

    /// <summary>
    /// A local message still sending or failed whose AcknowledgmentId comes back in the server's
    /// list was received: it takes the server's Id and counts as sent, so it is not sent again.
    /// </summary>
    private void CheckIfRetryAlreadyConfirmed(List<ChatDialogMessageViewModel> messagesViewModels)
    {
        var pending = GroupedMessages.Safe()
            .SelectMany(g => g.Messages.Safe())
            .Where(m => m.MessageState == BaseMessageViewModel.State.IsSending || m.MessageState == BaseMessageViewModel.State.Failed)
            .ToList();

        foreach (var local in pending)
        {
            var confirmed = messagesViewModels.Safe().FirstOrDefault(m => m.AcknowledgmentId == local.AcknowledgmentId && m.Id != Guid.Empty);
            if (confirmed == null)
            {
                continue;
            }

            local.Id = confirmed.Id;
            local.MessageState = BaseMessageViewModel.State.Sent;
            local.IsUploading = false;
            local.StopTimer();
        }
    }

    /// <summary>
    /// Sends again, oldest first, every local message the server has not confirmed.
    /// </summary>
    private async Task RetrySendingMessages()
    {
        var toRetry = GroupedMessages.Safe()
            .SelectMany(g => g.Messages.Safe())
            .Where(m => m.MessageState == BaseMessageViewModel.State.Failed)
            .OrderBy(m => m.CreatedAt)
            .ToList();

        foreach (var message in toRetry)
        {
            if (message.ContainsAudio || message.ContainsFile)
            {
                await RetrySendingFileOrAudio(message);
            }
            else if (message.ContainsImage)
            {
                await RetrySendingImageMessage(message);
            }
            else
            {
                await RetrySendingMessage(message);
            }
        }

        if (toRetry.Any())
        {
            await CheckAndReorderRetries(true);
        }
    }

    /// <summary>
    /// Where AddMessage puts one message: sections and rows run newest first, a section holds
    /// one local day.
    /// </summary>
    private class MessageInsertion
    {
        public ChatDialogMessageViewModel messageViewModel;
        public ChatMessagesViewModel ViewModel;

        private DateTime Day => messageViewModel.CreatedAt.ToLocalTime().Date;

        /// <summary>
        /// The same message: same server Id, or, before the server gave one, same AcknowledgmentId.
        /// </summary>
        public bool MatchesExistingMessage(ChatDialogMessageViewModel m)
        {
            if (m == null)
            {
                return false;
            }

            if (messageViewModel.Id != Guid.Empty && m.Id == messageViewModel.Id)
            {
                return true;
            }

            return messageViewModel.AcknowledgmentId != Guid.Empty && m.AcknowledgmentId == messageViewModel.AcknowledgmentId;
        }

        public bool MatchesGroup(ChatDialogGroupedMessagesViewModel g) => g.Date.Date == Day;

        public bool MatchesMessageInGroup(ChatDialogMessageViewModel m) => m.CreatedAt < messageViewModel.CreatedAt;

        public bool MatchesOtherGroup(ChatDialogGroupedMessagesViewModel g) => g.Date.Date < Day;
    }

    /// <summary>
    /// Matches a participant with the messages and viewer entries that show them.
    /// </summary>
    private class ParticipantViewership
    {
        public ChatRoomParticipantSdo user;

        public bool MatchesMessage(ChatDialogMessageViewModel m) => m.ViewedByUsersList?.Any(MatchesViewer) == true;

        public bool MatchesViewer(ChatViewerViewModel v) => v?.UserImage?.UserId == user.Id;
    }
}
