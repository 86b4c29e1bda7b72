/*
 * Merges server-side message view models into the room's grouped message list, copying images and
 * reactions onto it, picks the room's last message and starts link-preview loading for messages
 * and their replies. It also handles push events for new, confirmed and deleted messages; each
 * handler ignores payloads whose TargetedGroupId differs from RoomId. GroupedMessages and Result
 * are shared by all these methods and are created lazily when still null. IsProcessingMessageList
 * is raised while a confirmation is applied.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

using Eltaria.Mobile.Core.Extensions;
using System.Threading;
using System.Timers;

#endregion

namespace Eltaria.Mobile.Core.ViewModels.Chat;

public partial class ChatMessagesViewModel
{
    // ── internal helpers (not part of the public API) ─────────────────

    private void UpdateMessagesImage(List<ChatDialogMessageViewModel> messagesViewModels)
    {
        try
        {
            // Picks local messages whose server counterpart, matched by AcknowledgmentId, carries
            // a string image while the local image is not a string (a null local image also
            // qualifies), sorted by local creation time.
            var messagesWithValidImage = GroupedMessages
                                         .Safe()
                                         .SelectMany(g => g.Messages)
                                         .Where(g =>
                                             messagesViewModels
                                                .Safe()
                                                .FirstOrDefault(m =>
                                                    m?.AcknowledgmentId == g?.AcknowledgmentId)
                                                ?.Image?.Image is string &&
                                             g?.Image?.Image?.GetType() != typeof(string))
                                         .OrderBy(m => m.CreatedAt.ToLocalTime())
                                         .ToList();

            if (messagesWithValidImage != null)
            {
                foreach (var m in messagesWithValidImage)
                {
                    var localMessage = messagesViewModels
                        .Safe()
                        .FirstOrDefault(nm => nm?.AcknowledgmentId == m?.AcknowledgmentId);

                    // When the local message has no Image object at all, it takes the server's
                    // Image object itself rather than a copy of its value.
                    if (localMessage != null && localMessage.Image != null)
                    {
                        if (m.Image == null)
                            m.Image = localMessage.Image;
                        m.Image.Image = localMessage.Image.Image;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Errors are logged and swallowed, so messages updated before the failure keep their
            // new images.
            AppLogger.Instance.TrackException(ex);
        }
    }

    private void UpdateReactions(List<ChatDialogMessageViewModel> messagesViewModels)
    {
        try
        {
            // Only Sent messages are compared, because only they have a server Id to match on.
            var localMessagesWithReactions = GroupedMessages
                .Safe()
                .SelectMany(g => g.Messages)
                .Where(g => g?.MessageState == BaseMessageViewModel.State.Sent)
                .OrderBy(g => g?.CreatedAt)
                .ToList();

            var serverMessagesWithReactions = messagesViewModels
                .Safe()
                .Where(g => g?.MessageState == BaseMessageViewModel.State.Sent)
                .OrderBy(g => g?.CreatedAt)
                .ToList();

            foreach (var mes in localMessagesWithReactions)
            {
                // Matching here uses Id, not AcknowledgmentId. The server's Reactions replace the
                // local ones. Local messages without a server match keep their reactions.
                var serverMessageWithReactions = serverMessagesWithReactions
                    .FirstOrDefault(m => m.Id == mes.Id);

                if (serverMessageWithReactions != null)
                    mes.Reactions = serverMessageWithReactions.Reactions;
            }
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }

    private void SetupLastMessage()
    {
        try
        {
            if (GroupedMessages.Safe().FirstOrDefault() != null)
            {
                var lastMessage = GetLastValidMessage();
                if (lastMessage != null)
                {
                    // Result is created on demand with the room id so the last message always has
                    // a holder.
                    if (Result == null)
                        Result = new(RoomId);

                    Result.LastMessage = lastMessage;
                    // The last-message text is built only after the message is attached to Result.
                    lastMessage.SetLastMessageText();
                }
            }
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }

    private async Task SetupMessagesLinkPreviews()
    {
        try
        {
            // The query is materialized with ToList before the loop, so the awaits below do not
            // run during a lazy enumeration of the grouped list.
            var allLinkPreviewMessages = new SectionedObservableCollection<ChatDialogGroupedMessagesViewModel>(GroupedMessages.Safe())
                .SelectMany(g => g.Messages.Safe().Where(m => m.LinkPreview != null))
                .ToList();

            foreach (var msg in allLinkPreviewMessages)
            {
                // Removing the handler before adding it keeps exactly one subscription when this
                // runs again for the same preview.
                msg.LinkPreview.LinkPreviewHasLoaded -= linkPreview_LinkPreviewHasLoaded;
                msg.LinkPreview.LinkPreviewHasLoaded += linkPreview_LinkPreviewHasLoaded;
                // Previews load one at a time. An exception jumps to the catch, which skips the
                // remaining previews and the reply previews as well.
                await msg.LinkPreview.Initialize(CancellationToken);
            }

            await SetupRepliesLinkPreviews();
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }

    private async Task SetupRepliesLinkPreviews()
    {
        try
        {
            // Covers the link previews of quoted original messages, which the message-level pass
            // above does not reach.
            var allLinkPreviewMessages = new SectionedObservableCollection<ChatDialogGroupedMessagesViewModel>(GroupedMessages.Safe())
                .SelectMany(g => g.Messages.Safe().Where(m => m.OriginalMessage != null && m.OriginalMessage.LinkPreview != null))
                .ToList();

            foreach (var msg in allLinkPreviewMessages)
            {
                msg.OriginalMessage.LinkPreview.LinkPreviewHasLoaded -= linkPreview_LinkPreviewHasLoaded;
                msg.OriginalMessage.LinkPreview.LinkPreviewHasLoaded += linkPreview_LinkPreviewHasLoaded;
                await msg.OriginalMessage.LinkPreview.Initialize(CancellationToken);
            }
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }

    // ── push / chat subscription handlers ────────────────────────────

    private void ConfirmedTimer_Elapsed(object sender, ElapsedEventArgs e)
    {
        // Stopping on the first Elapsed makes the timer fire once per Start.
        _confirmedTimer.Stop();
    }

    private async void ChatMessageReceived(ChatMessagePayloadSdo message)
    {
        if (RoomId != message.TargetedGroupId)
            return;

        if (Result == null)
            Result = new(RoomId);

        // The new message is flagged as last before it is added.
        var viewModel = message.ToViewModel(RoomId, RoomKey, false);
        viewModel.IsLastMessage = true;

        if (viewModel.LinkPreview != null)
        {
            viewModel.LinkPreview.LinkPreviewHasLoaded -= linkPreview_LinkPreviewHasLoaded;
            viewModel.LinkPreview.LinkPreviewHasLoaded += linkPreview_LinkPreviewHasLoaded;
            // The preview loads in the background without being awaited, so the message is added
            // immediately rather than after the preview.
            _ = Task.Run(() => viewModel.LinkPreview.Initialize(CancellationToken));
        }

        if (viewModel.OriginalMessage?.LinkPreview != null)
        {
            viewModel.OriginalMessage.LinkPreview.LinkPreviewHasLoaded -= linkPreview_LinkPreviewHasLoaded;
            viewModel.OriginalMessage.LinkPreview.LinkPreviewHasLoaded += linkPreview_LinkPreviewHasLoaded;
            _ = Task.Run(() => viewModel.OriginalMessage.LinkPreview.Initialize(CancellationToken));
        }

        // Result.LastMessage is updated before AddMessage runs.
        Result.LastMessage = viewModel;

        // The list is created here so AddMessage always has a target collection.
        if (GroupedMessages == null)
            GroupedMessages = new SectionedObservableCollection<ChatDialogGroupedMessagesViewModel>();

        // The message is added first, then retries are reordered and viewership is refreshed
        // against the updated list.
        await AddMessage(viewModel, true);
        await CheckAndReorderRetries(true);
        UpdateConnectedUsersViewership();
    }

    private async void ChatMessageConfirmed(ChatMessageConfirmedPayloadSdo message)
    {
        if (RoomId != message.TargetedGroupId)
            return;

        IsProcessingMessageList = true;

        // The pending local message is found by the AcknowledgmentId it got when sent, searched
        // through Items, and then receives the server Id.
        var localMessage = GroupedMessages
            .Safe()
            .SelectMany(g => g.Items.Safe())
            .FirstOrDefault(m => m.AcknowledgmentId == message.AcknowledgmentId);

        if (localMessage != null)
        {
            localMessage.Id = message.Id;

            if (localMessage is ChatDialogMessageViewModel chatDialogMessageViewModel)
            {
                // Stops the message's own timer and marks it Sent once the server confirms it.
                chatDialogMessageViewModel.StopTimer();
                chatDialogMessageViewModel.MessageState = BaseMessageViewModel.State.Sent;

                // On iOS the temporary media file of a confirmed image is deleted. This happens
                // only when the path is set and the file exists.
                if (EltariaApp.Instance.CurrentDevice.IsIos && chatDialogMessageViewModel.ContainsImage
                                 && chatDialogMessageViewModel.Image != null)
                {
                    string imageTempPath = chatDialogMessageViewModel.Image.MediaInfos?.Path;
                    if (!string.IsNullOrEmpty(imageTempPath) && File.Exists(imageTempPath))
                        File.Delete(imageTempPath);
                }

                if (EltariaApp.Instance.CurrentDevice.IsIos &&
                    (chatDialogMessageViewModel.ContainsAudio || chatDialogMessageViewModel.ContainsFile))
                {
                    // The same cleanup applies to audio and other file attachments, using
                    // FileInfos instead of the image's MediaInfos.
                    string audioTempPath = chatDialogMessageViewModel.FileInfos?.Path;
                    if (!string.IsNullOrEmpty(audioTempPath) && File.Exists(audioTempPath))
                        File.Delete(audioTempPath);
                }
            }

            // The cache is saved only when a matching message was updated. With no match, only the
            // processing flag changes.
            await SaveMessagesInCache(false);
            UpdateConnectedUsersViewership();
        }

        IsProcessingMessageList = false;
    }

    private async void ChatMessageDeleted(ChatMessageDeletedPayloadSdo message)
    {
        if (RoomId != message.TargetedGroupId)
            return;

        // Deletion handling for this room is delegated entirely to DeletedMessageReceivedImpl.
        await DeletedMessageReceivedImpl(message);
    }

}
