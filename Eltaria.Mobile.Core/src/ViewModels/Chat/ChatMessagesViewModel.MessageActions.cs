/*
 * Private actions of the chat room screen: resending a failed file or audio message, typing
 * signals, deleting, copying, replying to and selecting messages, and opening the message or room
 * detail screens. A retry reloads the stored file and starts its upload. It then swaps the failed
 * list item for a new sending item and waits for the upload before sending the message over
 * SignalR, and it saves the message cache on every outcome. DoIsTyping and DoHasStoppedTyping
 * share one Rx interval subscription in _isTypingDisposable. Room detail navigation sets
 * PreventRoomLeave around the call and may move the screen to a different room.
 */
using System.Reactive.Linq;
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using Eltaria.DataObject.Push.Payload.Chat.Metadatas;
using Eltaria.DataObject.WebAPI.ApiRequests.Chat;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Common.Utilities;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.SectionedList;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Detail;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.Core.ViewModels.Upload;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Core.ViewModels.Chat
{
    public partial class ChatMessagesViewModel : BaseViewModel<ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>, IChatMessagesViewModel
    {
        #region Private methods

		/// <summary>
		/// Every failure path marks the message Failed and saves the cache: an unsuccessful upload,
		/// a false result from SignalR, or an exception. Messages without file data, or ones
		/// already sending or sent, are ignored.
		/// </summary>
		private async Task RetrySendingFileOrAudio(ChatDialogMessageViewModel messageViewModel)
		{
			try
			{
				if (messageViewModel?.FileInfos == null)
				{
					return;
				}

				// Only messages in some other state, such as Failed, are retried, so a message
				// already in flight or delivered is not uploaded twice.
				if (messageViewModel.MessageState == ChatDialogMessageViewModel.State.IsSending ||
					messageViewModel.MessageState == ChatDialogMessageViewModel.State.Sent)
				{
					return;
				}
				// Keeps a reference to the item currently in the list, because messageViewModel is
				// reassigned to the replacement below and RemoveMessageFromList needs the old
				// instance.
				var originalMessage = messageViewModel;
				// originalMessage and messageViewModel are the same object at this point, so the
				// null check below tests the file data just reloaded from the app folder.
				originalMessage.FileInfos = await XService.Instance.FilePickerClient.GetFileDataFromAppFolder(messageViewModel.FileInfos);

				if (messageViewModel.FileInfos == null)
				{
					return;
				}

				var uploadViewModel = new UploadFileViewModel(messageViewModel.FileInfos, GetMediaStyle(true));
				// The upload starts here but is awaited only after the replacement is in the list,
				// so uploading and list updates overlap. The same AcknowledgmentId is used for the
				// upload and the send request.
				var uploadTask = uploadViewModel.UploadAsync(CancellationToken, UploadType.Chat, messageViewModel.AcknowledgmentId);

				// Create a new ChatDialogMessageViewModel based on the original message
				messageViewModel = new ChatDialogMessageViewModel
				{
					// Update the copied properties
					MessageState = ChatDialogMessageViewModel.State.IsSending,
					OriginalMessage = messageViewModel.OriginalMessage,
					AcknowledgmentId = messageViewModel.AcknowledgmentId,
					SectionIndex = 0,
					RowIndex = 0,
					CreatorId = messageViewModel.CreatorId,
					CreatedAt = DateTime.Now,
					Text = string.Empty,
					User = messageViewModel.User,
					UserImageViewModel = new UserImageViewModel(),
					Type = ChatDialogMessageType.Outcoming,
					ChannelId = RoomId,
					ChannelKey = RoomKey,
					Reactions = messageViewModel.Reactions,
					LinkPreview = null,
					ContainsImage = false,
					ContainsFile = messageViewModel.ContainsFile,
					ContainsAudio = messageViewModel.ContainsAudio,
					FileInfos = messageViewModel.FileInfos,
					TotalBytes = messageViewModel.TotalBytes,
					Progress = 0,
					IsUploading = true,
				};

				// An audio replacement needs its own player, which starts in AwaitingPlay with
				// duration and waveform from the file data. PlayingSoundWaveData is a new
				// collection filled from the same waveform values.
				if (messageViewModel.ContainsAudio)
				{
					messageViewModel.PlayerViewModel = new ChatAudioPlayerViewModel
					{
						Parent = messageViewModel.ToOriginalViewModel(),
						PlayerState = ChatAudioPlayerViewModel.State.AwaitingPlay,
						MediaDuration = messageViewModel.FileInfos.AudioDuration,
						SoundWaveData = messageViewModel.FileInfos.AudioSoundWaves,
						PlayingSoundWaveData = new MvxObservableCollection<float>(messageViewModel.FileInfos.AudioSoundWaves)
					};
				}

				// Result is created on demand for this room so the retried message can be reported
				// as the room's last message.
				if (Result == null)
				{
					Result = new ChatRoomDetailViewModel.Result(RoomId);
				}

				Result.LastMessage = messageViewModel;

				// The replacement holds the same Reactions instance as the failed message, so its
				// ParentChat is re-pointed at the replacement.
				messageViewModel.Reactions.ParentChat = messageViewModel.ToOriginalReactions();
				// The replacement takes the original's place in the list, so its progress and
				// state are the ones shown.
				RemoveMessageFromList(originalMessage);
				await AddMessage(messageViewModel, true);
				// Removing the handler before adding it keeps it attached exactly once.
				messageViewModel.ShouldRetry -= messageViewModel_ShouldRetry;
				messageViewModel.ShouldRetry += messageViewModel_ShouldRetry;
				messageViewModel.StartRetryTimer();

				var response = await uploadTask;

				// A null or unsuccessful upload stops here. The message is saved as Failed and
				// never sent over SignalR.
				if (response == null || !response.Success)
				{
					messageViewModel.MessageState = ChatDialogMessageViewModel.State.Failed;
					await SaveMessagesInCache(false);
					return;
				}

				// Takes the file data the upload view model holds after uploading; the metadata
				// below reads from the same object.
				messageViewModel.FileInfos = uploadViewModel.FileInfos;
				// Audio and document are the only content types sent here; the ContainsAudio flag
				// alone picks between them.
				var type = messageViewModel.ContainsAudio
					? ChatMessageContentTypes.Audio.ToString()
					: ChatMessageContentTypes.Document.ToString();
				// The reply target is the message's own, so a reply the user is drafting meanwhile
				// is neither used nor cleared.
				var request = new SendChatMessageRequestSdo
				{
					AcknowledgmentId = messageViewModel.AcknowledgmentId,
					TargetedGroup = RoomKey,
					TargetedGroupId = RoomId,
					Message = string.Empty,
					Metadata = new Dictionary<string, object>
					{
						{ "content_type", type },
						{ "extension", uploadViewModel.FileInfos.Extension.ToString() },
						{ "filename", uploadViewModel.FileInfos.Filename.ToString() },
						{ "mimetype", uploadViewModel.FileInfos.MimeType.ToString() },
						{ "size", uploadViewModel.FileInfos.Size.ToString() },
						{ "media", response?.Media?.Short?.ToString() }
					},
					OriginalMessageId = messageViewModel.OriginalMessage?.Id
				};

				// Audio adds its duration as a raw value and its waveform as a JSON string; for
				// example, samples 0.1 and 0.5 become "[0.1,0.5]".
				if (messageViewModel.ContainsAudio)
				{
					request.Metadata.Add("audio_duration", messageViewModel.FileInfos.AudioDuration);
					request.Metadata.Add("audio_sound_waves", JsonConvert.SerializeObject(messageViewModel.FileInfos.AudioSoundWaves));
				}

				// A false result marks the message Failed. On success the state set here stays
				// IsSending.
				var isSent = await SignalRService.Instance.SendMessage(request, EltariaApp.Instance.CurrentUserProfile.User.Id);
				if (!isSent)
				{
					messageViewModel.MessageState = ChatDialogMessageViewModel.State.Failed;
				}
				// Saved on both outcomes so the cache reflects the Failed or sending state.
				await SaveMessagesInCache(false);
			}
			catch (Exception ex)
			{
				// Depending on where the exception was thrown, this is either the original item or
				// the replacement; whichever it references is marked Failed.
				if (messageViewModel != null)
				{
					messageViewModel.MessageState = ChatDialogMessageViewModel.State.Failed;
				}
				ManageViewModelException(ex);
				await SaveMessagesInCache(false);
			}
		}

		/// <summary>
		/// Sends one typing signal at once, then one every 4 seconds until the subscription is
		/// disposed. Disposing any earlier subscription first keeps only one interval running when
		/// the user keeps typing.
		/// </summary>
		private void DoIsTyping()
        {
            try
            {
                if (_isTypingDisposable != null)
                {
                    _isTypingDisposable.Dispose();
                    _isTypingDisposable = null;
                }

				SendIsTyping(0);

				_isTypingDisposable = Observable.Interval(TimeSpan.FromSeconds(4)).Subscribe(SendIsTyping);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// The signature matches the Action&lt;long&gt; that Subscribe expects; the tick count is
        /// ignored. The SignalR call runs on the thread pool.
        /// </summary>
        private async void SendIsTyping(long time)
        {
            await Task.Run(() => SignalRService.Instance.SendIsTyping(RoomKey, RoomId));
        }

        /// <summary>
        /// The interval is disposed before the stop signal is sent, so no further typing signal
        /// follows it.
        /// </summary>
        private async Task DoHasStoppedTyping()
        {
            try
            {
                if (_isTypingDisposable != null)
                {
                    _isTypingDisposable.Dispose();
                    _isTypingDisposable = null;
                }

                await Task.Run(() => SignalRService.Instance.SendHasStoppedTyping(RoomKey, RoomId));
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// One confirmation covers all selected messages. Local removals run one after another,
        /// while the server deletions are started and then awaited together.
        /// </summary>
        private async Task DoDeleteMessages()
        {
            try
            {
                if (MessagesToDelete.Any())
                {
                    var result = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(new GenericConfirmRemoveViewModel.Navigation(ChatStrings.TxtDeleteMessagesConfirmLabel, Ui.TxtConfirmYesLabel, Ui.TxtConfirmNoLabel));

                    // A null result, such as a dismissed dialog, counts as no.
                    if (result?.Value == true)
                    {
                        var deletionTasks = new List<Task>();

                        foreach (var message in MessagesToDelete.Safe())
                        {
                            var request = new DeleteChatMessageRequestSdo
                            {
                                Id = message.Id,
                                TargetedGroup = RoomKey,
                                TargetedGroupId = RoomId,
                            };

                            await DoUserDeletion(message);

							deletionTasks.Add(SignalRService.Instance.DeleteChatMessage(request));
                        }

                        await Task.WhenAll(deletionTasks);

                        // Selection mode ends once no item in any group is still selected. Every
                        // item must implement ISelectableViewModel, or Cast throws
                        // InvalidCastException.
                        if (!GroupedMessages.Safe().SelectMany(g => g.Items.Safe()).Cast<ISelectableViewModel>().Any(m => m.IsSelected))
                        {
                            IsSelecting = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// The message is removed locally and the copy action bar is reset before the server
        /// deletion is awaited.
        /// </summary>
        private async Task DoDeleteMessage(ChatDialogMessageViewModel message)
        {
            try
            {
                var result = await NavigationService.Instance.Navigate<GenericConfirmRemoveViewModel, GenericConfirmRemoveViewModel.Navigation, NavigationResults.BoolResult>(new GenericConfirmRemoveViewModel.Navigation(ChatStrings.TxtDeleteMessageConfirmLabel, Ui.TxtConfirmYesLabel, Ui.TxtConfirmNoLabel));

                if (result?.Value == true)
                {
                    var request = new DeleteChatMessageRequestSdo
                    {
                        Id = message.Id,
                        TargetedGroup = RoomKey,
                        TargetedGroupId = RoomId
                    };

                    await DoUserDeletion(message);
                    BottomBarViewModel.SetSelectedCopyActionCommand.Execute();

                    await SignalRService.Instance.DeleteChatMessage(request);
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        private async Task DoCopyMessage(ChatDialogMessageViewModel message)
        {
			// Copies the image's string form if the message has an image, else the GIF URL, else
			// the text. The toast is shown in all three cases.
			if (message.ContainsImage && message.Image != null)
			{
				await Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard.SetTextAsync(message.Image.Image.ToString());
				BottomBarViewModel.SetSelectedCopyActionCommand.Execute();
			}
			else if (message.GifViewModel != null)
			{
				await Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard.SetTextAsync(message.GifViewModel.GifUrl);
				BottomBarViewModel.SetSelectedCopyActionCommand.Execute();
			}
			else
			{
				await Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard.SetTextAsync(message.Text);
				BottomBarViewModel.SetSelectedCopyActionCommand.Execute();
			}

			ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, ChatStrings.TxtMessageCopiedLabel, length: MvxMsgToast.ToastLength.Long);
		}

        /// <summary>
        /// The reply draft is only stored here; closing its banner clears it through
        /// OnAnswerCloseClicked.
        /// </summary>
        private Task DoReply(ChatDialogMessageViewModel message)
        {
            CurrentAnswer = new ChatAnswerViewModel(message.ToOriginalViewModel());
            CurrentAnswer.OnCloseClicked += OnAnswerCloseClicked;

            return Task.CompletedTask;
        }

        /// <summary>
        /// PreventRoomLeave is raised before navigating to the message detail screen.
        /// </summary>
        private async Task DoShowMessageDetail(ChatDialogMessageViewModel message)
        {
            if (message == null)
            {
                return;
            }

            PreventRoomLeave = true;
            await NavigationService.Instance.Navigate<ChatMessagesDetailViewModel, ChatMessagesDetailViewModel.Navigation>(new ChatMessagesDetailViewModel.Navigation(RoomId, message));
        }

        private void OnAnswerCloseClicked(object sender, EventArgs e)
        {
            CurrentAnswer = null;
        }

        private async Task DoCopyLink(string link)
        {
            await Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard.SetTextAsync(link);
            BottomBarViewModel.SetSelectedCopyActionCommand.Execute();
            ToastMessagingService.Instance.SendToast(this, ToastMessageType.Info, ChatStrings.TxtMessageCopiedLabel, length: MvxMsgToast.ToastLength.Long);
        }

        /// <summary>
        /// Each call toggles the list. When it collapses, the label is formatted with the last
        /// system message's text and the count; for example, 3 messages whose last says "A joined"
        /// give the arguments ("A joined", 3). Collapsing requires at least one system message.
        /// </summary>
        private Task DoShowSystemMessages(GroupedSystemMessageViewModel vm)
        {
            vm.IsShowingMessageList = !vm.IsShowingMessageList;

            if (vm.IsShowingMessageList)
            {
                vm.GroupLabel = ChatStrings.TxtHideSystemMessagesLabel;
            }
            else
            {
                vm.GroupLabel = string.Format(ChatStrings.TxtShowSystemMessagesLabel, vm.SystemMessages.LastOrDefault().Text, vm.SystemMessages.Count);
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Clicks only toggle selection in selection mode, and messages whose Id is still
        /// Guid.Empty cannot be selected.
        /// </summary>
        private void DoMessageClicked(ChatDialogMessageViewModel message)
        {
            try
            {
                if (IsSelecting && message.Id != Guid.Empty)
                {
                    message.IsSelected = !message.IsSelected;

                    if (message.IsSelected)
                    {
                        // The comparer matches on Id, so a second instance with the same Id is not
                        // added twice.
                        if (!MessagesToDelete.Contains(message, new GenericComparer<ChatDialogMessageViewModel>(m => new { m.Id })))
                        {
                            MessagesToDelete.Add(message);
                            RaisePropertyChanged(() => CanDeleteMessages);
                        }
                    }
                    else if (MessagesToDelete.Contains(message, new GenericComparer<ChatDialogMessageViewModel>(m => new { m.Id })))
                    {
                        MessagesToDelete.Remove(message);
                        RaisePropertyChanged(() => CanDeleteMessages);
                    }

                    // Deselecting the last selected message leaves selection mode.
                    if (!GroupedMessages.Safe().SelectMany((ChatDialogGroupedMessagesViewModel g) => g.Items.Safe()).Cast<ISelectableViewModel>().Any(m => m.IsSelected))
                    {
                        IsSelecting = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        /// <summary>
        /// A long click drops any reply draft, then publishes the click with its parameters to
        /// messenger subscribers.
        /// </summary>
        private void DoMessageLongClicked(CopyActionParameters parameters)
        {
            CurrentAnswer = null;
            EltariaMvxMessenger.Instance.Publish(new Messenging.Chat.ChatMessageLongClickedMessage(this, parameters));
        }

        /// <summary>
        /// Does nothing until participants have loaded, because they are passed to the detail
        /// screen. PreventRoomLeave is held only while that screen is open.
        /// </summary>
        private async Task DoShowRoomDetail()
        {
            try
            {
                if (!HasLoadedParticipants)
                {
                    return;
                }

                PreventRoomLeave = true;
                // The current last message's time is passed, or DateTime.MinValue when there is
                // none.
                var result = await NavigationService.Instance.Navigate<ChatRoomDetailViewModel, ChatRoomDetailViewModel.Navigation, ChatRoomDetailViewModel.Result>(new ChatRoomDetailViewModel.Navigation(ConversationType, RoomId, RoomName, _nav.MediaShortId, Participants, _nav.OtherParticipantId, IsMuted, Result?.LastMessage?.CreatedAt ?? DateTime.MinValue, _nav.ViewModelFromType, RoomEncryptionType, TotalUsers, IsAdmin));
                PreventRoomLeave = false;

                if (result != null)
                {
                    // The mute flag from the detail screen is written back into the navigation
                    // data.
                    _nav.IsMuted = result.IsMuted;

                    if (Result != null)
                    {
                        // The returned result replaces Result but keeps the last message already
                        // tracked here.
                        result.LastMessage = Result.LastMessage;
                    }

                    Result = result;

                    if (result.Participants != null)
                    {
                        Participants = new SocObservableCollection<ChatRoomDetailParticipantViewModel>(result.Participants);
                    }

                    // The returned result leads to one of three outcomes: the user left the room
                    // and the screen closes, the room changed and the screen switches to it, or
                    // the details were edited in place.
                    if (result.HasUserLeft)
                    {
                        await Close();
                    }
                    else if (result.HasRoomChanged)
                    {
                        // Messages are cleared before leaving, so nothing from the old room is
                        // shown in the new one.
                        GroupedMessages = new SectionedObservableCollection<ChatDialogGroupedMessagesViewModel>();

                        await LeaveRoom();

                        // Result is now the returned result, so the new room's id and name come
                        // from the detail screen.
                        RoomId = Result.RoomId;
                        NotificationId = GetNotificationId();
                        RoomName = Result.RoomName;
                        RoomKey = PushGroupKeySdo.ChatRoom;
                        // Participant paging restarts at page 1 with 50 per page for the new room.
                        CurrentParticipantsRequest = new GetParticipantsListRequest
                        {
                            Count = 50,
                            Page = 1
                        };

                        // Participant loading starts before JoinRoom and is awaited after it, so
                        // the two overlap.
                        var loadParticipantsTask = LoadParticipants(true);
                        await JoinRoom();
                        await loadParticipantsTask;
                    }
                    else
                    {
                        // Without a room change, the image is rebuilt from the new media id and
                        // the participants and name are refreshed in place.
                        _nav.MediaShortId = result.MediaShortId;
                        GroupImage = ImageCdnService.Instance.GetChatRoomImage(_nav.ConversationType, result.MediaShortId, _nav.OtherParticipantId);
						Participants.AddRange(result.NewParticipants);
						RoomName = result.RoomName;
                    }
                }
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }

        #endregion
    }
}
