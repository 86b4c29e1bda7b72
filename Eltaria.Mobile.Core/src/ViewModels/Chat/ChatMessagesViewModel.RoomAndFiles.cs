/*
 * Handles the chat screen's file and audio sending, room membership, participant loading and live
 * deletion of messages, all working on the shared GroupedMessages list and the room identity
 * (RoomId, RoomKey, RoomEncryptionType). An outgoing file starts uploading before its placeholder
 * bubble is added to the list, and the chat message is sent over SignalR only after the upload
 * succeeds. Every change to the list's message states ends with SaveMessagesInCache(false), so the
 * cache follows each success and failure. ResetSectionIndexes and the in-place replacement in
 * DeletedMessageReceivedImpl keep each message's SectionIndex and RowIndex aligned with its
 * position in GroupedMessages.
 */
using System;
using System.Collections.Generic;
using System.Reactive;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Media;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Eltaria.Chat.DataObject.Sdo;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Chat.ResponseSdo;
using Eltaria.DataObject.Chat.Results;
using Eltaria.DataObject.Chat.ResWebAPI;
using Eltaria.DataObject.File;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Place.ResponseSdo;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.DataObject.Push.Payload.Chat.Metadatas;
using Eltaria.DataObject.User.Account.ResponseSdo;
using Eltaria.DataObject.User.Profile;
using Eltaria.DataObject.User.ResponseSdo;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.DataObject.WebAPI.ApiResponses.Chat;
using Eltaria.DataObject.WebAPI.ApiResponses.User;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Enums;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Metadatas;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Services.Interfaces.Client;
using Eltaria.Mobile.Common.Tools;
using Eltaria.Mobile.Core.Configuration;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Files;
using Eltaria.Mobile.Core.CrossPlugins.Messages.Chat;
using Eltaria.Mobile.Core.CrossPlugins.Messages.Synchronization;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Interfaces;
using Eltaria.Mobile.Core.Models.Business;
using Eltaria.Mobile.Core.Models.Plugins;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.InAppPurchases;
using Eltaria.Mobile.Core.Services.Links;
using Eltaria.Mobile.Core.Services.Location;
using Eltaria.Mobile.Core.Services.Post;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Services.Upload;
using Eltaria.Mobile.Core.Services.User;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Link;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.Post.SubViewModels
    .Attachments;
using Eltaria.Mobile.Core.ViewModels.Place;
using Eltaria.Mobile.Core.ViewModels.Place.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Settings;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.File;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.Core.ViewModels.User;
using Eltaria.Mobile.Core.Views.Helpers;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Search.DataObject.Results;

namespace Eltaria.Mobile.Core.ViewModels.Chat
{
    public partial class ChatMessagesViewModel : BaseViewModel<ChatMessagesViewModel.Navigation,
            ChatRoomDetailViewModel.Result>, IChatMessagesViewModel
    {
        /// <summary>
        /// Moves every message that is still sending or has failed out of the list and adds it back
        /// in creation order, so pending messages are re-placed by AddMessage. The cache is written
        /// only when shouldSave is true and at least one such message was found.
        /// </summary>
        private async Task CheckAndReorderRetries(bool shouldSave)
        {
           // The descending order only sets the order of removal. The ascending sort further down
           // sets the order in which messages are re-added.
           var messages = GroupedMessages.Safe().SelectMany(g => g.Messages)
                .Where(g => g.MessageState == BaseMessageViewModel.State.Failed
                            || g.MessageState == BaseMessageViewModel.State.IsSending)
                .OrderByDescending(m => m.CreatedAt.ToLocalTime())
                .ToList();
           foreach (var message in messages)
           {
                RemoveMessageFromList(message);
           }
           // Sorting ascending makes the oldest pending message go back first. With messages
           // created at 10:01 and 10:03, the 10:01 one is added before the 10:03 one.
           messages = messages.OrderBy(m => m.CreatedAt).ToList();

           foreach (var message in messages)
           {
                await AddMessage(message, false);
           }
           
           if (messages != null && messages.Any() && shouldSave)
           {
               await SaveMessagesInCache(false);
           }
        }

        /// <summary>
        /// Declared async void, so callers cannot await it or catch its errors. Every failure is
        /// therefore handled inside: the bubble is marked Failed and the cache is saved.
        /// </summary>
        private async void SendMessageFromFile(FileInfos fileInfos, bool isAudio = false)
        {
            ChatDialogMessageViewModel messageViewModel = null;
            try
            {
                if(fileInfos is null)
                {
                    return;
                }

                var acknowledgmentId = Guid.NewGuid();

                // On iOS the picked file is first copied into the app folder, and fileInfos is
                // replaced by the copy before anything reads it.
                if(EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    fileInfos = await XService.Instance.FilePickerClient.SaveFileToAppFolder(fileInfos);
                }

                // GetMediaStyle(true) selects the document media style, which is also used for
                // audio.
                var uploadViewModel = new UploadFileViewModel(fileInfos, GetMediaStyle(true));

                // The upload task is started here but awaited only after the placeholder bubble is
                // shown, so the upload runs while the user already sees the message.
                Task<FinalizeMediaSubmissionResponse> uploadTask = uploadViewModel.UploadAsync(
                    this.CancellationToken,
                    UploadType.Chat,
                    acknowledgmentId);

                // Local placeholder for the outgoing file. It shares acknowledgmentId with the
                // upload and with the later send request, starts at row 0 of section 0 with
                // progress 0, and is marked as file or audio depending on isAudio.
                messageViewModel = new ChatDialogMessageViewModel
                {
                    // Sender and answer
                    MessageState = BaseMessageViewModel.State.IsSending,
                    OriginalMessage = CurrentAnswer?.OriginalMessage,
                    AcknowledgmentId = acknowledgmentId,
                    // Indexing
                    SectionIndex = 0,
                    RowIndex = 0,
                    // User infos
                    CreatorId = EltariaApp.Instance.CurrentUserProfile.User.Id,
                    CreatedAt = DateTime.Now,
                    // Text und LinkPreview
                    Text = string.Empty,
                    User = new ChatDialogUserViewModel
                    {
                        Id = EltariaApp.Instance.CurrentUserProfile.User.Id,
                        Fullname = EltariaApp.Instance.CurrentUserProfile.User.DisplayName,
                        ImageUrl = ImageCdnService.Instance.GetUserProfileImage(
                            EltariaApp.Instance.CurrentUserProfile.User.Id,
                            MediaSize.Thumbnail),
                        Firstname = EltariaApp.Instance.CurrentUserProfile.User.FirstName,
                        Lastname = EltariaApp.Instance.CurrentUserProfile.User.LastName
                    },
                    UserImageViewModel = new UserImageViewModel(),
                    Type = ChatDialogMessageType.Outcoming,
                    ChannelId = this.RoomId,
                    ChannelKey = this.RoomKey,
                    Reactions = new ReactionsViewModel
                    {
                        AllReactions = new MvxObservableCollection<ReactionViewModel>(),
                        GroupId = this.RoomId,
                        GroupKey = this.RoomKey,
                        MyReactionType = null
                    },
                    LinkPreview = null,
                    ContainsImage = false,
                    ContainsFile = !isAudio,
                    ContainsAudio = isAudio,
                    // UPLOAD INFO
                    FileInfos = fileInfos,
                    TotalBytes = fileInfos.Size,
                    Progress = 0,
                    IsUploading = true
                };
                if (isAudio)
                {
                    // Audio messages get a player built from the picked file's duration and
                    // waveform. PlayingSoundWaveData is given its own collection built from the
                    // same samples.
                    messageViewModel.PlayerViewModel = new ChatAudioPlayerViewModel
                    {
                        Parent = messageViewModel.ToOriginalViewModel(),
                        PlayerState = ChatAudioPlayerViewModel.State.AwaitingPlay,
                        MediaDuration = fileInfos.AudioDuration,
                        SoundWaveData = fileInfos.AudioSoundWaves,
                        PlayingSoundWaveData = new MvxObservableCollection<float>(fileInfos.AudioSoundWaves)
                    };
                }

                // Result is created on demand so the room detail result always carries this newest
                // message as LastMessage.
                if (this.Result == null)
                {
                    this.Result = new ChatRoomDetailViewModel.Result(this.RoomId);
                }
                this.Result.LastMessage = messageViewModel;

                messageViewModel.Reactions.ParentChat = messageViewModel.ToOriginalReactions();
                await AddMessage(messageViewModel, true);

                // Removing the handler before adding it ensures ShouldRetry is subscribed only
                // once.
                messageViewModel.ShouldRetry -= messageViewModel_ShouldRetry;
                messageViewModel.ShouldRetry += messageViewModel_ShouldRetry;
                messageViewModel.StartRetryTimer();

                var uploadResult = await uploadTask;
                
                // If the upload failed or returned nothing, no chat message is sent. The bubble
                // stays in the list as Failed and the cache records that state.
                if(uploadResult is null || !uploadResult.Success)
                {
                    messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                    await SaveMessagesInCache(false);
                    return;
                }

                string contentType = isAudio 
                                        ? ChatMessageContentTypes.Audio.ToString() 
                                        : ChatMessageContentTypes.Document.ToString();

                // Metadata describes the uploaded file as strings taken from the upload's
                // FileInfos, plus the short media reference from the upload result. The reply
                // target is taken from CurrentAnswer before it is cleared below.
                var request = new SendChatMessageRequestSdo
                {
                    AcknowledgmentId = acknowledgmentId,
                    TargetedGroup = RoomKey,
                    TargetedGroupId = RoomId,
                    Message = string.Empty,
                    Metadata = new Dictionary<string, object>
                        {
                            { "content_type", contentType },
                            { "extension", uploadViewModel.FileInfos.Extension.ToString() },
                            { "filename", uploadViewModel.FileInfos.Filename.ToString() },
                            { "mimetype", uploadViewModel.FileInfos.MimeType.ToString() },
                            { "size", uploadViewModel.FileInfos.Size.ToString() },
                            { "media", uploadResult?.Media?.Short?.ToString() },

                        },
                    OriginalMessageId = CurrentAnswer?.OriginalMessage?.Id,
                };

                if (isAudio)
                {
                    // Audio adds its duration as the raw value and its waveform samples as a JSON
                    // array string.
                    request.Metadata.Add("audio_duration", fileInfos.AudioDuration);
                    request.Metadata.Add("audio_sound_waves", JsonConvert.SerializeObject(fileInfos.AudioSoundWaves));
                }

                // The pending reply is cleared after it was copied into both the bubble and the
                // request, so the next message is not sent as an answer.
                CurrentAnswer = null;

                // A false return from SendMessage marks the bubble Failed. The cache is saved in
                // both outcomes.
                if (!await SignalRService.Instance.SendMessage(request, EltariaApp.Instance.CurrentUserProfile.User.Id))
                {
                    messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                }

                await SaveMessagesInCache(false);
            }
            catch (Exception ex)
            {
                // messageViewModel is still null if the failure happened before the bubble was
                // built, for example during the iOS copy or when starting the upload. In that case
                // only the exception is handled and the cache saved.
                if (messageViewModel != null)
                {
                    messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                }
                ManageViewModelException(ex);
                await SaveMessagesInCache(false);
            }
        }

        /// <summary>
        /// Maps two inputs to four styles: document or media, and managed conversation or not. For
        /// example, isDocument true in a Managed room gives ChatMessageManagedDocument, while
        /// isDocument false in any other conversation type gives ChatMessageMedia.
        /// </summary>
        private MediaStyleSdo GetMediaStyle(bool isDocument = false)
        {
            if (isDocument)
            {
                if (this.ConversationType == RoomConversationTypeSdo.Managed)
                {
                    return MediaStyleSdo.ChatMessageManagedDocument; 
                }

                return MediaStyleSdo.ChatMessageDocument;
            }
            else
            {
                if (this.ConversationType == RoomConversationTypeSdo.Managed)
                {
                    return MediaStyleSdo.ChatMessageManagedMedia;
                }
                return MediaStyleSdo.ChatMessageMedia;
            }
        }

        public async Task JoinRoom()
        {
            // A room without an id is never joined.
            if (RoomId == Guid.Empty)
            {
                return;
            }

            try
            {
                await SignalRService.Instance.JoinRoom(this.RoomKey, RoomId, RoomEncryptionType);
            }
            catch (Exception ex)
            {
                // Join failures are only logged with the room id and view model name. They are not
                // rethrown, so callers continue as if the join had been attempted.
                AppLogger.Instance.TrackException(ex, new Dictionary<string, string>
                {
                    { "RoomId", RoomId.ToString() },
                    { "ViewModel", this.GetType().Name }
                });
            }
        }

        public async Task LeaveRoom()
        {
            // Leaving is skipped for a room without an id, when the result says the user already
            // left, or when PreventRoomLeave is set. Unlike JoinRoom, errors from LeaveRoom
            // propagate to the caller.
            if (RoomId == Guid.Empty || (this.Result?.HasUserLeft ?? false) || PreventRoomLeave)
            {
                return;
            }

            await SignalRService.Instance.LeaveRoom(RoomKey, RoomId, RoomEncryptionType);
        }

        /// <summary>
        /// Derives a per-room, per-user Guid by XOR-ing the 16 bytes of the room id with those of
        /// the current user's id. The same pair always yields the same value. Example: room byte
        /// 0x0F with user byte 0xF0 gives 0xFF.
        /// </summary>
        private Guid GetNotificationId()
        {
            if (RoomId == Guid.Empty)
                return Guid.Empty;

            byte[] result = new byte[16];
            byte[] bytesRoomId = RoomId.ToByteArray();
            byte[] bytesUserId = EltariaApp.Instance.CurrentUserProfile?.User?.Id.ToByteArray();
            // Without a loaded user profile no id can be derived, and Guid.Empty is returned, as
            // for an empty room.
            if (bytesUserId == null)
                return Guid.Empty;

            for (int i = 0; i < 16; i++)
            {
                result[i] = (byte)(bytesRoomId[i] ^ bytesUserId[i]);
            }

            return new Guid(result);
        }

        /// <summary>
        /// Renumbers sections and rows from the current order of GroupedMessages. For groups
        /// holding 3 and 2 messages, the rows become (0,0), (0,1), (0,2), (1,0), (1,1). An empty
        /// group still takes a section number.
        /// </summary>
        private void ResetSectionIndexes()
        {
            try
            {
                int sectionIndex = 0;
                foreach (var group in this.GroupedMessages)
                {
                    group.SectionIndex = sectionIndex;

                    int rowIndex = 0;
                    if (group.Messages.Safe().Any())
                    {
                        foreach (var item in group.Messages)
                        {
                            item.SectionIndex = sectionIndex;
                            item.RowIndex = rowIndex++;
                        }
                    }

                    sectionIndex++;
                }
            }
            catch (Exception ex)
            {
                // Any failure while renumbering is logged and swallowed, which can leave the
                // indexes partly updated.
                AppLogger.Instance.TrackException(ex);
            }

        }

        /// <summary>
        /// Loads the room's participants and derives from them whether the user may send, the
        /// waiting text, admin status and the participant count. The request runs on a background
        /// thread through Task.Run.
        /// </summary>
        public async Task LoadParticipants(bool forceRefresh)
        {
            try
            {
                // Only chat rooms and private or public post and reel rooms have a participant
                // list. Any other key returns without setting HasLoadedParticipants.
                if (this.RoomKey != PushGroupKeySdo.ChatRoom
                    && this.RoomKey != PushGroupKeySdo.PostPrivateOrPublic
                    && this.RoomKey != PushGroupKeySdo.ReelPrivate)
                {
                    return;
                }

                var request = await Task.Run(() => ChatService.Instance.GetParticipantsList(this.CancellationToken,
                    this.RoomId,
                    this.CurrentParticipantsRequest,
                    forceRefresh));

                if (request.IsSuccess())
                {
                    // In an encrypted one-to-one room, sending is allowed only once the other
                    // participant has joined, and WaitingLabel names them. If no other participant
                    // is in the list, both values stay unchanged.
                    if (ConversationType == RoomConversationTypeSdo.OneToOne
                        && this.RoomEncryptionType != RoomEncryptionTypeSdo.ClearText)
                    {
                        var receiver = request
                            .PaginatedList
                            .Safe()
                            .FirstOrDefault(p => p.Id != EltariaApp.Instance.CurrentUserProfile.User.Id);

                        if (receiver != null)
                        {
                            this.CanSendMessages = receiver.HasJoined;
                            this.WaitingLabel = string.Format(ChatStrings.TxtWaitingLabel, receiver.Firstname);
                        }
                    }
                    else
                    {
                        // Every other room always allows sending, and IsAdmin is taken from the
                        // current user's own entry when present.
                        this.CanSendMessages = true;

                        var me = request
                            .PaginatedList
                            .Safe()
                            .FirstOrDefault(p => p.Id == EltariaApp.Instance.CurrentUserProfile.User.Id);

                        if (me != null)
                        {
                            IsAdmin = me.IsAdmin;
                        }
                    }

                    this.TotalUsers = request.PagingInfos?.Total ?? 0;
                    this.Participants = new SocObservableCollection<ChatRoomDetailParticipantViewModel>(request.PaginatedList.Cast<ChatRoomParticipantSdo>().Safe().ToViewModels());
                }
                else
                {
                    this.Participants = new SocObservableCollection<ChatRoomDetailParticipantViewModel>();
                    this.TotalUsers = 0;
                    this.CanSendMessages = true;
                }

                HasLoadedParticipants = true;
            }
            catch (Exception ex)
            {
                // Errors fall back the same way, so HasLoadedParticipants ends up true on every
                // path except the early return for other room keys.
                this.ManageViewModelException(ex);
                this.Participants = new SocObservableCollection<ChatRoomDetailParticipantViewModel>();
                this.CanSendMessages = true;
                HasLoadedParticipants = true;
            }
        }

        /// <summary>
        /// Replaces a message deleted elsewhere with a Deleted-state copy at the same position. The
        /// copy keeps the author, type, creation time and viewers, and uses text produced by
        /// ChatHelper from the deleter and deletion type. Ids not in the list are ignored.
        /// </summary>
        private async Task DeletedMessageReceivedImpl(ChatMessageDeletedPayloadSdo message)
        {
            var deletedMessage = this.GroupedMessages.SelectMany(d => d.Messages)
                .ToList()
                .FirstOrDefault(m => m.Id == message.Id);

            if (deletedMessage == null) return;

            var newDeletedMessage = new ChatDialogMessageViewModel
            {
                Id = message.Id,
                Text = ChatHelper.GetDeletedResx(
                        message.DeleterId,
                        message.DeletionType,
                        message.DeleterFullname),
                MessageState = BaseMessageViewModel.State.Deleted,
                CreatedAt = deletedMessage.CreatedAt,
                DeleterId = message.DeleterId,
                DeletionType = message.DeletionType,
                CreatorId = deletedMessage.CreatorId,
                User = deletedMessage.User,
                Type = deletedMessage.Type,
                ViewedByUsersList = deletedMessage.ViewedByUsersList,
            };

            // The swap happens only when both the section and the row are found, so the indexes
            // given to the copy match its slot. If they are not found, the rest of the handling
            // still runs.
            var res = this.GroupedMessages.FirstOrDefault(
                g => g.Messages.Any(m => m.Id == message.Id));

            if (res != null)
            {
                int index = this.GroupedMessages.IndexOf(res);
                if (index >= 0)
                {
                    newDeletedMessage.SectionIndex = index;
                    int rowIndex = res.Messages.IndexOf(deletedMessage);
                    if (rowIndex >= 0)
                    {
                        newDeletedMessage.RowIndex = rowIndex;
                        this.GroupedMessages[index].Messages[rowIndex] = newDeletedMessage;
                    }
                }
            }

            // The flag is cleared on the replaced instance. SetupLastMessage then recomputes which
            // message is last.
            if (deletedMessage.IsLastMessage)
            {
                deletedMessage.IsLastMessage = false;
            }

            // Replies that quote the deleted message are updated with the same deletion details
            // before listeners get the MessageDeleted event.
            RemoveAnswersIfExist(message.Id, message.DeleterId, message.DeletionType, message.DeleterFullname);
            SetupLastMessage();

            this.MessageDeleted?.Invoke(this, newDeletedMessage);

            await SaveMessagesInCache(false);
        }

    }
}
