/*
 * Sends GIF chat messages and retries outgoing text, link, GIF and image messages that are still
 * sending or have failed. Each send adds an outgoing message in IsSending state to the list, makes
 * it the room's last message, and then sends a SignalR request carrying the same AcknowledgmentId.
 * If the send returns false, the message is marked Failed. Each send subscribes the message's
 * ShouldRetry event before StartRetryTimer is called, and the handler routes retries by content
 * kind. The shared IsRetrying flag lets only one retry run at a time. Most outcomes end by saving
 * the message list to cache.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Search.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using MvvmCross.Plugin.Messenger;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.WavePush;
using Polly;
using Polly.Retry;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Client.Models.ChatMessages;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.Services.Cache.Chat;
using Eltaria.Mobile.Core.Services.Clients;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Medias;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Toasts;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Medias.Subs;
using Eltaria.Mobile.Core.ViewModels.Posts;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Polly;
using Polly.Retry;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat.Metadatas;
using Eltaria.DataObject.User.Account.Profile.Resources;
using Eltaria.Mobile.Client.Interfaces;
using Eltaria.Mobile.Client.Models.ChatMessages;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Caching;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.General;
using Eltaria.Mobile.Common.Models;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Services.Request;
using Eltaria.Mobile.Common.Services.Request.Messages;
using Eltaria.Mobile.Common.Services.Request.Posts;
using Eltaria.Mobile.Common.Services.Request.Users;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.Services.Cache.Chat;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Clients.Chat;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.Medias;
using Eltaria.Mobile.Core.Services.Requesting;
using Eltaria.Mobile.Core.Services.Requesting.Messages;
using Eltaria.Mobile.Core.Services.Requesting.Posts;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Toasts;
using Eltaria.Mobile.Core.ViewModels.Chat.MainChat;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Medias;
using Eltaria.Mobile.Core.ViewModels.Medias.Subs;
using Eltaria.Mobile.Core.ViewModels.Posts;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Groups;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Eltaria.Mobile.Core.ViewModels.Chat
{
    public partial class ChatMessagesViewModel : BaseViewModel<ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>, IChatMessagesViewModel
    {
        /// <summary>
        /// A null gifVm does nothing. Otherwise the GIF is shown in the list before the server is
        /// contacted, and the send result only ever moves the message to Failed here.
        /// </summary>
        private async Task SendGifMessage(GifItemViewModel gifVm)
        {
            if (gifVm != null)
            {
                // A fresh acknowledgment id is made per new message. Retries reuse it, so the
                // listed message, the request and later lookups all match on this one value.
                var acknowledgmentId = Guid.NewGuid();
                // The text stays empty and the GIF travels only through GifViewModel. A pending
                // CurrentAnswer makes this message a reply to its original message.
                var messageViewModel = new ChatDialogMessageViewModel
                {
                    MessageState = BaseMessageViewModel.State.IsSending,
                    OriginalMessage = CurrentAnswer?.OriginalMessage,
                    AcknowledgmentId = acknowledgmentId,
                    SectionIndex = 0,
                    RowIndex = 0,
                    CreatorId = EltariaApp.Instance.CurrentUserProfile.User.Id,
                    CreatedAt = DateTime.Now,
                    Text = string.Empty,
                    User = new ChatDialogUserViewModel
                    {
                        Id = EltariaApp.Instance.CurrentUserProfile.User.Id,
                        Fullname = EltariaApp.Instance.CurrentUserProfile.User.DisplayName,
                        ImageUrl = ImageCdnService.Instance.GetUserProfileImage(
                            EltariaApp.Instance.CurrentUserProfile.User.Id, MediaSize.Normal),
                        Firstname = EltariaApp.Instance.CurrentUserProfile.User.FirstName,
                        Lastname = EltariaApp.Instance.CurrentUserProfile.User.LastName
                    },
                    UserImageViewModel = new UserImageViewModel(),
                    Type = ChatDialogMessageType.Outcoming,
                    ChannelId = RoomId,
                    ChannelKey = RoomKey,
                    Reactions = new ReactionsViewModel()
                    {
                        AllReactions = new SocObservableCollection<ReactionViewModel>(),
                        GroupId = RoomId,
                        GroupKey = RoomKey,
                        MyReactionType = null
                    },
                    LinkPreview = null,
                    ContainsImage = false,
                    GifViewModel = gifVm
                };

                // Result is created on demand with the room id so that LastMessage can always be
                // set.
                if (Result == null)
                {
                    Result = new(RoomId);
                }

                Result.LastMessage = messageViewModel;
                messageViewModel.Reactions.ParentChat = messageViewModel.ToOriginalReactions();
                // The message is listed before the request is built and sent, so it appears at
                // once in the sending state.
                await AddMessage(messageViewModel, true);

                // The request repeats the GIF details as metadata keyed by strings.
                // OriginalMessageId is read from CurrentAnswer here, before the next step clears
                // it.
                var message = new SendChatMessageRequestSdo
                {
                    AcknowledgmentId = acknowledgmentId,
                    TargetedGroup = RoomKey,
                    TargetedGroupId = RoomId,
                    Message = string.Empty,
                    Metadata = new Dictionary<string, object>
                    {
                        { "content_type", ChatMessageContentTypes.Gif.ToString() },
                        { "media_height", gifVm.Height },
                        { "media_width", gifVm.Width },
                        { "message_link", gifVm.GifUrl },
                        { "gif_name", gifVm.Name },
                        { "gif_provider", gifVm.Provider.ToString() },
                    },
                    OriginalMessageId = CurrentAnswer?.OriginalMessage?.Id
                };

                // CurrentAnswer is cleared only after both the message and the request have read
                // it. Clearing it earlier would drop the reply link from both.
                CurrentAnswer = null;

                // Unsubscribing before subscribing leaves exactly one handler on this instance,
                // even if it was already subscribed. A second subscription would fire the retry
                // handler twice per event.
                messageViewModel.ShouldRetry -= messageViewModel_ShouldRetry;
                messageViewModel.ShouldRetry += messageViewModel_ShouldRetry;
                // The timer starts before the awaited send, so a send that hangs still leaves a
                // running timer on the message.
                messageViewModel.StartRetryTimer();

                var sendMessageSucceed = await SignalRService.Instance.SendMessage(message,
                    EltariaApp.Instance.CurrentUserProfile.User.Id);
                // Only a false result changes state here. On success the message stays IsSending,
                // because this method never sets Sent.
                if (!sendMessageSucceed)
                {
                    messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                }

                await SaveMessagesInCache(false);

            }
        }

        /// <summary>
        /// Event handler for ShouldRetry. It is async void, so the object that raises the event
        /// does not wait for the retry.
        /// </summary>
        private async void messageViewModel_ShouldRetry(object sender, EventArgs e)
        {
            // While one retry runs, further ShouldRetry events return immediately and are dropped
            // rather than queued.
            if (IsRetrying)
            {
                return;
            }

            IsRetrying = true;

            var messageViewModel = sender as ChatDialogMessageViewModel;

            // True when any message in any group is IsSending or Failed. It is false when
            // GroupedMessages is null.
            var hasMessagesToRetry = GroupedMessages?.Safe().SelectMany(g => g.Messages)
                .Where(g => g.MessageState == BaseMessageViewModel.State.IsSending ||
                            g.MessageState == BaseMessageViewModel.State.Failed).OrderBy(m => m.CreatedAt.ToLocalTime())
                .ToList().Any() ?? false;

            // Retrying ends when the sender is not a chat dialog message, is already Sent, or
            // nothing in the list is pending. For example, a message that became Sent gets its
            // timer stopped here and the flag is released.
            if (messageViewModel == null || messageViewModel.MessageState == BaseMessageViewModel.State.Sent || !hasMessagesToRetry)
            {
                IsRetrying = false;
                messageViewModel?.StopTimer();
                return;
            }

            // Audio and file content is checked before image content. Everything else, such as
            // text, link previews and GIFs, is resent as a plain message.
            if (messageViewModel.ContainsAudio || messageViewModel.ContainsFile)
            {
                await RetrySendingFileOrAudio(messageViewModel);
            }
            else if (messageViewModel.ContainsImage)
            {
                await RetrySendingImageMessage(messageViewModel);
            }
            else
            {
                await RetrySendingMessage(messageViewModel);
            }

            // Everything is not finish, but at least it's sending. We need now to reorder to set the message to the end of the list.
            await CheckAndReorderRetries(true);

            // The flag is released only after the reorder has finished, so no new retry overlaps
            // it.
            IsRetrying = false;
        }

        /// <summary>
        /// Saves the list again once a link preview finishes loading, so the cache holds the loaded
        /// preview.
        /// </summary>
        private async void linkPreview_LinkPreviewHasLoaded(object sender, EventArgs e)
        {
            await SaveMessagesInCache(false);
        }

        /// <summary>
        /// Resends a text, link or GIF message with its existing AcknowledgmentId, so the server
        /// request matches the message already in the list.
        /// </summary>
        private async Task RetrySendingMessage(ChatDialogMessageViewModel messageViewModel)
        {
            try
            {
                // A message already IsSending is not resent, so a message that is still waiting on
                // its first send does not go out twice. The handler above lets IsSending messages
                // through, and this check stops them.
                if (messageViewModel == null || messageViewModel?.MessageState == BaseMessageViewModel.State.IsSending)
                {
                    return;
                }

                messageViewModel.MessageState = BaseMessageViewModel.State.IsSending;
                // The retry time becomes the message's creation time.
                messageViewModel.CreatedAt = DateTime.Now;

                var request = new SendChatMessageRequestSdo
                {
                    AcknowledgmentId = messageViewModel.AcknowledgmentId,
                    TargetedGroup = RoomKey,
                    TargetedGroupId = RoomId,
                    Message = messageViewModel.Text,
                    OriginalMessageId = messageViewModel.OriginalMessage?.Id
                };

                if (Result == null)
                {
                    Result = new(RoomId);
                }

                Result.LastMessage = messageViewModel;

                // The preview's loaded flag is cleared, the preview is initialized again with the
                // view model's CancellationToken, and then the link metadata is attached.
                if (messageViewModel.LinkPreview is not null)
                {
                    messageViewModel.LinkPreview.HasLoadedPreview = false;

                    // Link preview has to be re-initialized on retry
                    await messageViewModel.LinkPreview.Initialize(CancellationToken);

                    request.Metadata = new()
                    {
                        { "content_type", ChatMessageContentTypes.WebLink.ToString() },
                        { "message_link", messageViewModel.LinkPreview.Link },
                    };
                }

                // This assignment replaces any link metadata set just above. A message with both a
                // preview and a GIF is therefore sent as a GIF.
                if (messageViewModel.GifViewModel != null)
                {
                    request.Metadata = new()
                    {
                        { "content_type", ChatMessageContentTypes.Gif.ToString() },
                        { "media_height", messageViewModel.GifViewModel.Height },
                        { "media_width", messageViewModel.GifViewModel.Width },
                        { "message_link", messageViewModel.GifViewModel.GifUrl },
                        { "gif_name", messageViewModel.GifViewModel.Name },
                        { "gif_provider", messageViewModel.GifViewModel.Provider.ToString() },
                    };
                }

                // Same single-subscription step as in SendGifMessage, repeated because the retried
                // instance may not have been subscribed.
                messageViewModel.ShouldRetry -= messageViewModel_ShouldRetry;
                messageViewModel.ShouldRetry += messageViewModel_ShouldRetry;
                messageViewModel.StartRetryTimer();

                var result = await SignalRService.Instance.SendMessage(request, EltariaApp.Instance.CurrentUserProfile.User.Id);
                if (!result)
                {
                    messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                }

                // Finds the listed message with the same AcknowledgmentId and copies the new state
                // onto it. This covers the case where the passed instance is a different object
                // from the one shown.
                var messageInCurrentVm = GroupedMessages?.Safe().FirstOrDefault(g => g.Messages.Safe().Any(m => m.AcknowledgmentId == messageViewModel.AcknowledgmentId))?.Messages?.Safe().FirstOrDefault(m => m.AcknowledgmentId == messageViewModel.AcknowledgmentId);
                if (messageInCurrentVm != null)
                {
                    messageInCurrentVm.MessageState = messageViewModel.MessageState;
                }

                await SaveMessagesInCache(false);
            }
            catch (Exception exception)
            {
                // Any exception marks the message Failed and saves, so the cache never keeps it as
                // IsSending after an error.
                ManageViewModelException(exception, null);
                messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                await SaveMessagesInCache(false);
            }
        }

        /// <summary>
        /// Retries an image message in two phases. It uploads and finalizes the media if no short
        /// link exists yet, then sends a chat request pointing at that link.
        /// </summary>
        private async Task RetrySendingImageMessage(ChatDialogMessageViewModel messageViewModel)
        {
            try
            {
                // Nothing can be resent without media infos, and messages that are IsSending or
                // Sent are left alone.
                if (messageViewModel.Image?.MediaInfos == null || messageViewModel.MessageState == BaseMessageViewModel.State.IsSending || messageViewModel.MessageState == BaseMessageViewModel.State.Sent)
                {
                    return;
                }

                // On iOS an image missing from memory is reloaded from the app folder. If it
                // cannot be found, the message becomes Failed without saving to cache.
                if (EltariaApp.Instance.CurrentDevice.IsIos && messageViewModel.Image.Image == null)
                {
                    var image = await XService.Instance.ImageGalleryClient.RetrieveAppFolderImage(
                        messageViewModel.Image.MediaInfos);

                    if (image is null)
                    {
                        messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                        return;
                    }

                    messageViewModel.Image.Image = image;
                    messageViewModel.Image.MediaInfos.OpenableData = image;
                }

                var uploadViewModel = messageViewModel.Image;

                string mediaShortLink = null;
                // A "media" entry in the description metadata means an earlier attempt already
                // finalized the upload (see the Add below). In that case the upload is skipped and
                // only the send is repeated.
                messageViewModel.Image.MediaDescription?.Metadata?.TryGetValue("media", out mediaShortLink);

                if (mediaShortLink == null)
                {
                    // The upload starts at once but is awaited only after the new message is
                    // listed, so the message shows while bytes transfer.
                    uploadViewModel = new(messageViewModel.Image.MediaInfos, GetMediaStyle(false));

                    var uploadTask = uploadViewModel.OpenAndUploadAsync(CancellationToken, UploadType.Chat, messageViewModel.AcknowledgmentId, 1920, 1080);

                    // From here on, messageViewModel is this new instance. It keeps the same
                    // AcknowledgmentId and replaces the instance passed in within the list, so the
                    // retry timer and all later state changes show on the listed message.
                    RemoveMessageFromList(messageViewModel);
                    // The new message starts with Progress 0 and IsUploading set, and it takes
                    // TotalBytes from the media size of the upload view model.
                    messageViewModel = new ChatDialogMessageViewModel
                    {
                        MessageState = BaseMessageViewModel.State.IsSending,
                        OriginalMessage = messageViewModel.OriginalMessage,
                        AcknowledgmentId = messageViewModel.AcknowledgmentId,
                        SectionIndex = 0,
                        RowIndex = 0,
                        CreatorId = EltariaApp.Instance.CurrentUserProfile.User.Id,
                        CreatedAt = DateTime.Now,
                        Text = string.Empty,
                        User = new ChatDialogUserViewModel
                        {
                            Id = EltariaApp.Instance.CurrentUserProfile.User.Id,
                            Fullname = EltariaApp.Instance.CurrentUserProfile.User.DisplayName,
                            ImageUrl = ImageCdnService.Instance.GetUserProfileImage(
                                EltariaApp.Instance.CurrentUserProfile.User.Id, MediaSize.Normal),
                            Firstname = EltariaApp.Instance.CurrentUserProfile.User.FirstName,
                            Lastname = EltariaApp.Instance.CurrentUserProfile.User.LastName
                        },
                        UserImageViewModel = new UserImageViewModel(),
                        Type = ChatDialogMessageType.Outcoming,
                        ChannelId = RoomId,
                        ChannelKey = RoomKey,
                        Reactions = new ReactionsViewModel()
                        {
                            AllReactions = new SocObservableCollection<ReactionViewModel>(),
                            GroupId = RoomId,
                            GroupKey = RoomKey,
                            MyReactionType = null
                        },
                        LinkPreview = null,
                        ContainsImage = true,
                        Image = uploadViewModel,
                        TotalBytes = uploadViewModel.MediaInfos.Size,
                        Progress = 0,
                        IsUploading = true
                    };

                    if (Result == null)
                    {
                        Result = new(RoomId);
                    }

                    Result.LastMessage = messageViewModel;
                    messageViewModel.Reactions.ParentChat = messageViewModel.ToOriginalReactions();
                    // Listing the new instance here, after the old one was removed, keeps exactly
                    // one entry per AcknowledgmentId.
                    await AddMessage(messageViewModel, true);

                    messageViewModel.ShouldRetry -= messageViewModel_ShouldRetry;
                    messageViewModel.ShouldRetry += messageViewModel_ShouldRetry;
                    messageViewModel.StartRetryTimer();

                    // The message is listed and its timer running before this await, so a slow
                    // upload does not hide it.
                    await uploadTask;

                    // An upload with no media description fails the message and returns without
                    // saving to cache.
                    if (uploadViewModel.MediaDescription == null)
                    {
                        messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                        return;
                    }

                    // The metadata is replaced by the room id alone before finalizing. The short
                    // link is added to this same dictionary afterwards.
                    uploadViewModel.MediaDescription.Metadata = new()
                    {
                        { "chat_room_id", RoomId.ToString() }
                    };

                    // Finalizing goes through RetryPolicyHelper's standard policy with fallback. A
                    // null or unsuccessful result fails the message and saves.
                    var mediaSubmission = await RetryPolicyHelper.GetStandardWithFallback<FinalizeMediaSubmissionResponse>(3, 5)
                    .ExecuteAsync(() => MediaService.Instance.FinalizeMediaSubmissionAsync(
                        uploadViewModel.MediaDescription));
                    if (mediaSubmission == null || !mediaSubmission.Success)
                    {
                        messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                        await SaveMessagesInCache(false);
                        return;
                    }

                    // For GIF uploads the displayed image switches to the media URL returned by
                    // the server.
                    if (uploadViewModel.MediaDescription.UploadInfos.MediaEndpoint.ToLower().Contains(".gif"))
                    {
                        messageViewModel.Image.Image = mediaSubmission.MediaUrl;
                    }

                    // Storing the short link under "media" lets a later retry skip the upload. The
                    // key cannot already exist, because the dictionary was just rebuilt without
                    // it.
                    mediaShortLink = mediaSubmission.Media.Short;
                    messageViewModel.Image.MediaDescription.Metadata.Add("media", mediaShortLink);
                }

                // When the upload was skipped, uploadViewModel is still the message's existing
                // Image, so the height and width come from its earlier description.
                var request = new SendChatMessageRequestSdo
                {
                    AcknowledgmentId = messageViewModel.AcknowledgmentId,
                    TargetedGroup = RoomKey,
                    TargetedGroupId = RoomId,
                    Message = string.Empty,
                    Metadata = new()
                    {
                        { "content_type", ChatMessageContentTypes.Media.ToString() },
                        { "media", mediaShortLink },
                        { "media_height", uploadViewModel.MediaDescription.Attributes.Height },
                        { "media_width", uploadViewModel.MediaDescription.Attributes.Width },
                    },
                    OriginalMessageId = messageViewModel.OriginalMessage?.Id
                };
                // The list is saved before the send, so the short link is kept even if the send
                // does not return.
                await SaveMessagesInCache(false);

                var result = await SignalRService.Instance.SendMessage(request, EltariaApp.Instance.CurrentUserProfile.User.Id);
                if (!result)
                {
                    messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                }

                await SaveMessagesInCache(false);
            }
            catch (Exception exception)
            {
                // Any exception in the upload, finalize or send path ends with the message marked
                // Failed and the list saved.
                messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                ManageViewModelException(exception, null);
                await SaveMessagesInCache(false);
            }
        }


    }
}
