/*
 * Pages in older chat messages, opens the picture, GIF, file and camera choosers, shows the
 * actions menu for a message, stops audio recordings, saves the message list to the cache after a
 * delay, and sends a picked image as a chat message. A picked image is sent in several steps. The
 * handler adds a placeholder message in the sending state and waits for its upload. It then
 * finalizes the media through a retry policy and sends a request over SignalR. Any failure along
 * the way marks the placeholder Failed. Flags such as IsLoadingPreviousMessages, IsShowingActions
 * and ClosedPicker, together with _currentSaveTask, guard against overlapping work. On iOS, the
 * picker and recorder events are wired up when the view appears and removed when it disappears.
 */
using AsyncAwaitBestPractices;
using AsyncAwaitBestPractices.MVVM;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using Polly;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.DataObject.Push.Payload.Chat.Attachments.Pictures;
using Eltaria.DataObject.Push.Payload.Chat.Metadatas;
using Eltaria.DataObject.Push.Payload.Chat.Payloads;
using Eltaria.DataObject.WebAPI;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.DataObject.WebAPI.ApiResponses.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Logger;
using Eltaria.Mobile.Common.Models.Header;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Utils;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.CrossPlugins.Audio;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.Services.Badges;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Medias;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Operations.Http;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.Services.Watches.Signal;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Header.Items;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.Core.ViewModels.Ugc;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.Utils;
using Eltaria.Signal.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using static Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels.ChatMessageOptionsViewModel;
using static Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels.ChatUserViewModel;

namespace Eltaria.Mobile.Core.ViewModels.Chat
{
    public partial class ChatMessagesViewModel : BaseViewModel<ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>, IChatMessagesViewModel
    {
        #region Load previous Messages

        /// <summary>
        /// Do load previous messages.
        /// </summary>
        /// <returns>The load previous messages.</returns>
        private async Task DoLoadPreviousMessages()
        {
            // Paging stops when there is no request yet, when the server has returned an empty
            // continuation token, or when a load is already running.
            if (CurrentRequest == null ||
                CurrentRequest.ContinuationToken == string.Empty ||
                IsLoadingPreviousMessages)
            {
                return;
            }

            try
            {
                // The flags are set inside the try, so the finally block clears them even if the
                // service call or AddMessage throws.
                IsLoadingPreviousMessages = true;
                IsProcessingMessageList = true;

                // The service call runs on the thread pool. Passing CurrentRequest lets the server
                // continue from the token stored by the previous page.
                var response = await Task.Run(() => ChatService.Instance.GetRoomMessages(CancellationToken, RoomId, CurrentRequest));
                if (response.IsSuccess())
                {
                    // Storing the returned token makes the next call fetch the page after this
                    // one. An empty token makes the guard above reject any further loads.
                    CurrentRequest.ContinuationToken = response.ContinuationToken;
                    // Select is lazy, so each view model is built only as the loop below reaches
                    // it.
                    var chatMessages = response.Messages.Safe().Select(m => m.ToViewModel(RoomId, RoomKey, false));

                    foreach (var message in chatMessages)
                    {
                        // Download link preview while adding the message since we don't need to wait the end of it
                        if (message.LinkPreview != null)
                        {
                            Task.Run(() => message.LinkPreview.Initialize(CancellationToken));
                        }

                        // Messages are awaited one at a time, so they are added in the order the
                        // response lists them.
                        await AddMessage(message, false);
                    }

                    // This runs once, after the whole page has been added, rather than once per
                    // message.
                    ProcessUsersWithoutMessage();
                }
            }
            catch (Exception ex)
            {
                // An exception from the fetch or from adding a message ends this page without
                // updating the list any further.
                ManageViewModelException(ex);
            }
            finally
            {
                // The early return above stands before the try, so only the load that set the
                // flags clears them here.
                IsLoadingPreviousMessages = false;
                IsProcessingMessageList = false;
            }
        }

        #endregion

        #region Display input

        /// <summary>
        /// Do show media chooser.
        /// </summary>
        /// <returns>The show media chooser.</returns>
        private async Task DoShowMediaChooser()
        {
            // The selecting state is left before any chooser or picker opens.
            IsSelecting = false;
            // GIFs count as disabled when the company parameters are missing.
            var gifEnabled = EltariaApp.Instance.CurrentCompanyParameters?.AreChatGifEnabled ?? false;
            // On Android, when both GIFs and documents are off, the chooser screen is skipped and
            // the gallery opens directly.
            if (EltariaApp.Instance.CurrentDevice.IsDroid &&
                !gifEnabled &&
                !CanSendDocs)
            {
                AddAttachmentCommand.Execute();
                return;
            }

            var result = await NavigationService.Instance
                .Navigate<MediaChooserViewModel, MediaChooserViewModel.Navigation, MediaTypeNavigationResult>(new MediaChooserViewModel.Navigation(false, CanSendImages, gifEnabled, CanSendDocs, false));

            // A null result means the chooser closed without a choice. A MediaType with no case
            // below also does nothing.
            if (result != null)
            {
                switch (result.Value)
                {
                    case MediaType.TakePicture:
                        TakePictureCommand.Execute();
                        break;
                    case MediaType.Pictures:
                        AddAttachmentCommand.Execute();
                        break;
                    case MediaType.Gif:
                        ShowGifSearchCommand.Execute();
                        break;
                    case MediaType.File:
                        ShowFilePickerCommand.Execute();
                        break;
                }
            }
        }

        /// <summary>
        /// Do take picture.
        /// </summary>
        /// <returns>The take picture.</returns>
        private void DoTakePicture()
        {
            // The camera goes through the gallery client, with picture taking allowed.
            XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(ChatMessagesViewModel), allowTakingPicture: true);
        }

        /// <summary>
        /// Do add attachment.
        /// </summary>
        /// <returns>The add attachment.</returns>
        private Task DoAddAttachment()
        {
            // ClosedPicker stays false while the gallery is open. The chosen and canceled handlers
            // below set it back to true.
            ClosedPicker = false;

            // Under iOS 14 we avoid the native native designed to avoid using the 
            // limited mode wich allows only selected pictures
            bool modePermissive = (EltariaApp.Instance.CurrentDevice.IsIos && !EltariaApp.Instance.CurrentDevice.IsMinimumIOS14) ||
                                    EltariaApp.Instance.CurrentDevice.IsDroid;

            // Opening the gallery is not awaited. The picked media arrive later through the
            // MediasChosenFromGallery event.
            XService.Instance.ImageGalleryClient.ShowImageGallery(typeof(ChatMessagesViewModel), allowMultiple: modePermissive);
            return Task.CompletedTask;
        }

        #endregion

        #region Messages actions

        /// <summary>
        /// Do show message action command.
        /// </summary>
        /// <returns>The show message action command.</returns>
        /// <param name="message">Message.</param>
        private async Task DoShowMessageActionCommand(ChatDialogMessageViewModel message)
        {
            // IsShowingActions blocks a second actions screen while one is open. It is cleared
            // when the screen returns null and after the chosen action finishes.
            if (IsShowingActions)
            {
                return;
            }

            IsShowingActions = true;
            var result = await NavigationService.Instance
                .Navigate<ChatMessagesActionsViewModel, ChatMessagesActionsViewModel.Navigation, ChatMessagesActionsViewModel.Result>(new ChatMessagesActionsViewModel.Navigation(message, IsAdmin));

            if (result == null)
            {
                IsShowingActions = false;
                return;
            }

            // At most one action runs, checked in the order Copy, Reply, Delete, Infos.
            if (result.Copy)
            {
                // A message that has a link with a preview copies the link instead of the message
                // text.
                if (message.ContainsLink && message.LinkPreview != null)
                {
                    await DoCopyLink(message.LinkPreview.Link);
                }
                else
                {
                    await DoCopyMessage(message);
                }
            }
            else if (result.Reply)
            {
                await DoReply(message);
            }
            else if (result.Delete)
            {
                await DoDeleteMessage(message);
            }
            else if (result.Infos)
            {
                await DoShowMessageDetail(message);
            }

            IsShowingActions = false;
        }
        #endregion
        #region Audio recordings

        /// <summary>
        /// Do send audio message.
        /// </summary>
        /// <returns>The send audio message.</returns>
        private void DoSendAudioMessage()
        {
            // When audio is not allowed, nothing happens. Otherwise the recorded file is handled
            // by ChatPlayer_RecordDataRecovered when the client raises RecordDataRecovered.
            if (CanSendAudio)
            {
                XService.Instance.ChatAudioRecordClient.StopRecording();
            }
        }
        #endregion

        #region Cache fallback

        /// <summary>
        /// Ordinary calls only call StartTimer and return at once. The save itself runs only when a
        /// caller passes fromTimerElapsed as true.
        /// </summary>
        private async Task SaveMessagesInCache(bool fromTimerElapsed = false)
        {
            if (!fromTimerElapsed)
            {
                StartTimer();

                return;
            }
            // The field is assigned only after SaveWhenAvailable returns its task. Inside that
            // method, _currentSaveTask therefore still refers to the previous save, so the saves
            // run one after another.
            _currentSaveTask = SaveWhenAvailable();
            await _currentSaveTask;
        }

        private async Task SaveWhenAvailable()
        {
            // This waits for the earlier save, if any, before taking a new snapshot. Without it,
            // two saves could write the same room's cache concurrently.
            if (_currentSaveTask != null)
            {
                await _currentSaveTask.ConfigureAwait(false);
            }
            
            // The snapshot builds a new collection of new group view models from the groups as
            // they stand at this moment.
            var cachedMessages = new SectionedObservableCollection<ChatDialogGroupedMessagesViewModel>(GroupedMessages.Safe().ToList().Select(s => new ChatDialogGroupedMessagesViewModel(s))?.ToList());
            await ChatService.Instance.SaveLastMessages(cachedMessages, RoomId);
        }
        #endregion
        #region Events Management

        /// <summary>
        /// Registers the events.
        /// </summary>
        /// <returns>The events.</returns>
        private void RegisterEvents()
        {
            try
            {
                // The gallery client's subscriptions are reset first. Each handler is then removed
                // before it is added, so calling this method again still leaves one subscription
                // per handler. Removing a handler that was never added does nothing in C#.
                XService.Instance.ImageGalleryClient.ResetEventSubscriptions();

                XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnMediasChosenFromGallery;
                XService.Instance.ImageGalleryClient.MediasChosenFromGallery += ImageGalleryClientOnMediasChosenFromGallery;

                XService.Instance.FilePickerClient.FileChosenFromPicker -= FilePickerClient_FileChosenFromPicker;
                XService.Instance.FilePickerClient.FileChosenFromPicker += FilePickerClient_FileChosenFromPicker;

                XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClientOnPickerCanceled;
                XService.Instance.ImageGalleryClient.PickerCanceled += ImageGalleryClientOnPickerCanceled;

                XService.Instance.ChatAudioRecordClient.RecordDataRecovered -= ChatPlayer_RecordDataRecovered;
                XService.Instance.ChatAudioRecordClient.RecordDataRecovered += ChatPlayer_RecordDataRecovered;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// Unregisters the events.
        /// </summary>
        /// <returns>The events.</returns>
        private void UnregisterEvents()
        {
            try
            {
                // These are the same four handlers that RegisterEvents attaches.
                XService.Instance.ImageGalleryClient.MediasChosenFromGallery -= ImageGalleryClientOnMediasChosenFromGallery;
                XService.Instance.FilePickerClient.FileChosenFromPicker -= FilePickerClient_FileChosenFromPicker;
                XService.Instance.ImageGalleryClient.PickerCanceled -= ImageGalleryClientOnPickerCanceled;
                XService.Instance.ChatAudioRecordClient.RecordDataRecovered -= ChatPlayer_RecordDataRecovered;
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// This is an async void event handler, so an exception escaping it could not be awaited by
        /// anyone. The whole body therefore sits in try/catch, and messageViewModel is declared
        /// outside the try so the catch can mark it Failed.
        /// </summary>
        private async void ImageGalleryClientOnMediasChosenFromGallery(object sender, Core.CrossPlugins.Image.MediasChosenFromGalleryEventArgs imageChosenFromGalleryEventArgs)
        {
            ChatDialogMessageViewModel messageViewModel = null;
            try
            {
                ClosedPicker = true;
                // One id links the upload, the placeholder message and the send request.
                var acknowledgmentId = Guid.NewGuid();
                // Only the first picked media item is sent. Any others in the event args are
                // ignored.
                Core.CrossPlugins.Image.MediaInfos mediaInfos = imageChosenFromGalleryEventArgs.MediasInfos.Safe().FirstOrDefault();
                if (mediaInfos is null) return;

                if (EltariaApp.Instance.CurrentDevice.IsIos)
                {
                    // On iOS the media is first saved into the app folder, and the returned
                    // MediaInfos replaces the original for the rest of the method.
                    mediaInfos = await XService.Instance.ImageGalleryClient.SaveImageToAppFolder(mediaInfos);
                }

                var uploadViewModel = new UploadImageViewModel(mediaInfos, GetMediaStyle(isDocument: false));
                // The upload starts here but is awaited only after the placeholder has been added,
                // so the message shows while the upload runs.
                var uploadTask = uploadViewModel.OpenAndUploadAsync(
                                                                    CancellationToken,
                                                                    UploadType.Chat,
                                                                    acknowledgmentId,
                                                                    1920,
                                                                    1080);

                // The placeholder is an outgoing message from the current user, in the sending
                // state, at section 0 row 0, with no text, empty reactions and upload progress at
                // 0. If an answer is in progress, it keeps that answer's original message, which
                // makes it a reply.
                messageViewModel = new ChatDialogMessageViewModel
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
                        ImageUrl = ImageCdnService.Instance.GetUserProfileImage(EltariaApp.Instance.CurrentUserProfile.User.Id, MediaSize.Small),
                        Firstname = EltariaApp.Instance.CurrentUserProfile.User.FirstName,
                        Lastname = EltariaApp.Instance.CurrentUserProfile.User.LastName
                    },
                    UserImageViewModel = new UserImageViewModel(),
                    Type = ChatDialogMessageType.Outcoming,
                    ChannelId = RoomId,
                    ChannelKey = RoomKey,
                    Reactions = new Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionsViewModel
                    {
                        AllReactions = new SocObservableCollection<Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions.ReactionViewModel>(),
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

                // Result is created on first use, so the room detail result carries this message
                // as the last one.
                if (Result == null)
                {
                    Result = new ChatRoomDetailViewModel.Result(RoomId);
                }
                // CurrentAnswer is cleared after its OriginalMessage has been copied above, so the
                // next message is not also sent as a reply.
                CurrentAnswer = null;
                Result.LastMessage = messageViewModel;
                messageViewModel.Reactions.ParentChat = messageViewModel.ToOriginalReactions();
                await AddMessage(messageViewModel, true);
                // Removing the handler before adding it keeps a single ShouldRetry subscription on
                // this message.
                messageViewModel.ShouldRetry -= messageViewModel_ShouldRetry;
                messageViewModel.ShouldRetry += messageViewModel_ShouldRetry;
                // The retry timer starts before the upload is awaited.
                messageViewModel.StartRetryTimer();
                await uploadTask;

                // A missing MediaDescription after the upload counts as a failed upload. This path
                // returns without saving the cache.
                if (uploadViewModel.MediaDescription is null)
                {
                    messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                    return;
                }

                // The room id is attached as metadata before finalizing. This replaces any
                // metadata dictionary the description already had.
                uploadViewModel.MediaDescription.Metadata = new Dictionary<string, string> { { "chat_room_id", RoomId.ToString() } };
                
                // The finalize call goes through the standard retry policy with a fallback. Both a
                // null response and an unsuccessful one are treated as a failure below.
                var response = await RetryPolicyHelper.GetStandardWithFallback<Renlaro.ZalreTix.WebAPI.Entities.PCL.Media.FinalizeMediaSubmissionResponse>()
                    .ExecuteAsync(() => MediaService.Instance.FinalizeMediaSubmissionAsync(uploadViewModel.MediaDescription));

                if (response == null || !response.Success)
                {
                    messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                    await SaveMessagesInCache();
                    return;
                }

                // When the upload endpoint contains ".gif", the displayed image switches to the
                // MediaUrl returned by the server.
                if (uploadViewModel.MediaDescription.UploadInfos.MediaEndpoint.ToLower().Contains(".gif"))
                {
                    messageViewModel.Image.Image = response.MediaUrl;
                }

                // The message text is empty. The media is described entirely in Metadata by its
                // content type, short media reference, height and width. OriginalMessageId makes
                // the message a reply when one was being answered.
                var request = new SendChatMessageRequestSdo
                {
                    AcknowledgmentId = acknowledgmentId,
                    TargetedGroup = RoomKey,
                    TargetedGroupId = RoomId,
                    Message = string.Empty,
                    Metadata = new Dictionary<string, object>
                        {
                            { "content_type", ChatMessageContentTypes.Media.ToString() },
                            { "media", response.Media.Short },
                            { "media_height", uploadViewModel.MediaDescription.Attributes.Height },
                            { "media_width", uploadViewModel.MediaDescription.Attributes.Width }
                        },
                    OriginalMessageId = messageViewModel?.OriginalMessage?.Id
                };
                // Image is the same uploadViewModel, and its Metadata was replaced just above by a
                // dictionary holding only chat_room_id, so adding "media" cannot hit a duplicate
                // key.
                messageViewModel.Image.MediaDescription.Metadata.Add("media", response.Media.Short);
                // The cache is saved before the send and again after it, so the cached copy also
                // reflects a Failed state set by the send.
                await SaveMessagesInCache();
                // A false return marks the message Failed. On success this method leaves the state
                // unchanged.
                if (!await SignalRService.Instance.SendMessage(request, EltariaApp.Instance.CurrentUserProfile.User.Id))
                {
                    messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                }

                await SaveMessagesInCache();
            }
            catch (Exception ex)
            {
                // The state is changed only if the placeholder was created before the exception.
                if (messageViewModel is not null) messageViewModel.MessageState = BaseMessageViewModel.State.Failed;
                ManageViewModelException(ex);
                await SaveMessagesInCache();
            }
        }

        /// <summary>
        /// Picked files and recorded audio both go through SendMessageFromFile. Only the recorder
        /// passes true as the second argument.
        /// </summary>
        private void FilePickerClient_FileChosenFromPicker(object sender, Core.CrossPlugins.Files.FileChosenFromPickerEventArgs e)
        {
            ClosedPicker = true;
            SendMessageFromFile(e.FileInfos);
        }

        /// <summary>
        /// A canceled pick only records that the picker is closed. No message is created.
        /// </summary>
        private void ImageGalleryClientOnPickerCanceled(object sender, EventArgs eventArgs)
        {
            ClosedPicker = true;
        }

        private void ChatPlayer_RecordDataRecovered(object sender, Core.CrossPlugins.Files.FileInfos e)
        {
            SendMessageFromFile(e, true);
        }

        #endregion

        #region Lifecycle
        /// <summary>
        /// The navigation parameters are kept for use after preparation.
        /// </summary>
        private Navigation _nav { get; set; }
        private bool _didInitViewership { get; set; }

        protected override void PrepareImpl(Navigation parameter)
        {
            _nav = parameter;
            // The acknowledgment id comes from the navigation parameters given to PrepareImpl.
            _acknowledgmentId = parameter.AcknowledgmentId;
        }

        private void DoViewAppeared()
        {
            // This is the only place the flag is touched in this code, and it is cleared each time
            // the view appears.
            if (PreventRoomLeave)
            {
                PreventRoomLeave = false;
            }

            // On iOS the picker and recorder events are attached when the view appears and
            // detached in DoViewDisappeared.
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                RegisterEvents();
            }
        }

        private void DoViewDisappeared()
        {
            if (EltariaApp.Instance.CurrentDevice.IsIos)
            {
                UnregisterEvents();
            }
            // The chat player is cleared on every platform, not only on iOS.
            XService.Instance.ChatPlayerClient.ClearPlayer();
        }

        public override void ViewDisappearing()
        {
            // SetupLastMessage runs while the view is disappearing.
            SetupLastMessage();
        }

        private void DoViewCreated()
        {
            // Message subscriptions and the chat message bus registration happen once, when the
            // view is created.
            SubscribeToMessages();
            RegisterToChatMessageBus();
        }
        #endregion
    }
}
