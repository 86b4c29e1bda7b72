/*
 * Builds and sends one outgoing chat message. SendMessageAsync creates a message view model and
 * fills it by message type: it starts a link preview load, awaits a file upload, or opens a
 * location or contact picker. It then copies reply data from the already loaded message groups.
 * Last, it hands the filled model to UpdateChatDialogMessages, whose callback sends it through the
 * chat service.
 */
using MvvmCross.ViewModels;
using Newtonsoft.Json;
using Eltaria.DataObject;
using Eltaria.DataObject.Chat;
using Eltaria.Mobile.Common.Services.Logs;
using Eltaria.Mobile.Core.Messages.Messenger;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Enums;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels.EventArguments;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels.Models;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.ListItem.Participants;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Location;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.EmbeddedResources;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.Chat;

public partial class ChatMessagesViewModel : BaseViewModel<ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>, IChatMessagesViewModel
{
    /// <summary>
    /// Location and contact messages return early without sending when their picker gives no usable
    /// result. Every other type reaches the send step.
    /// </summary>
    public async Task SendMessageAsync(
        SendMessageType messageType,
        Guid? replyMessageId = null)
    {
        var messageViewModel = CreateMessageViewModel();

        switch (messageType)
        {
            case SendMessageType.LinkPreview:
            {
                var linkPreview = new LinkPreviewViewModel(MessengerHub)
                {
                    Url = LinkPreview?.Url
                };

                // The preview loads in the background with the view model's CancellationToken, so
                // sending does not wait for it. The message may carry a preview control whose data
                // is still arriving.
                _ = Task.Run(() => linkPreview.Initialize(CancellationToken), CancellationToken);

                messageViewModel.LinkPreview = new LinkPreviewControlViewModel(linkPreview, true);

                messageViewModel.Type = ChatDialogMessageType.LinkPreview;

                break;
            }
            case SendMessageType.Text:
                messageViewModel.Type = ChatDialogMessageType.Text;
                break;

            case SendMessageType.Image:
                messageViewModel.Type = ChatDialogMessageType.Image;
                // Image, video, audio and document messages share this upload call. Each sets its
                // type first, so the view model passed in already carries it.
                await ChatFilesViewModel.UploadFileAsync(messageViewModel);  // Asynchronous operation that needs to be completed
                break;

            case SendMessageType.Video:
                messageViewModel.Type = ChatDialogMessageType.Video;
                await ChatFilesViewModel.UploadFileAsync(messageViewModel);  // Asynchronous operation that needs to be completed
                break;

            case SendMessageType.Audio:
                messageViewModel.Type = ChatDialogMessageType.Audio;
                await ChatFilesViewModel.UploadFileAsync(messageViewModel);  // Asynchronous operation that needs to be completed
                break;

            case SendMessageType.Location:
            {
                messageViewModel.Type = ChatDialogMessageType.Location;

                // The argument is the negation of IsSecretChat, so a secret chat passes false.
                var locationParam = new SelectLocationViewModel.Navigation(!IsSecretChat)
                {
                    ShowSelfLocation = true
                };
                var locationScope = Navigation.NavigationService.OpenScope<SelectLocationViewModel, LocationDetailResultViewModel>(locationParam);

                // A null scope or a null result ends the method, so nothing is sent.
                if (locationScope?.Result == null)
                    return;
                messageViewModel.LocationDetail = locationScope.Result;

                break;
            }
            case SendMessageType.Document:
                messageViewModel.Type = ChatDialogMessageType.Document;
                await ChatFilesViewModel.UploadFileAsync(messageViewModel);  // Asynchronous operation that needs to be completed
                break;

            case SendMessageType.Contact:
            {
                messageViewModel.Type = ChatDialogMessageType.Contact;

                var route = new ContactsNavigation(true, false, EntityContext.Contact);
                var scope = Navigation.NavigationService.OpenScope<ContactsViewModel, ContactsResultViewModel>(route);

                // Only an Info click with a non-null SelectedEntityId goes on to be sent. Any
                // other click type, a null scope or a null result returns early.
                if (scope?.Result is not { MenuClickType: EntityContactMenuClickType.Info } ||
                    scope.Result.SelectedEntityId is null)
                    return;

                messageViewModel.ContactDetail = scope.Result;

                break;
            }
        }

        // If it's a reply, fetch the original message and set it in the ViewModel.
        if (replyMessageId != null)
        {
            // Takes the first match in group order. If the id is not among the loaded messages,
            // the reply fields stay unset and the message is still sent.
            var replyMessage = _chatDialogMessages.Messages
                .Select(group => group.Messages.FirstOrDefault(m => m.OriginalMessage?.Id == replyMessageId))
                .FirstOrDefault(message => message != null);

            if (replyMessage != null)
            {
                messageViewModel.ReplyMessage = replyMessage.OriginalMessage;
                messageViewModel.ReplyMessageType = replyMessage.Type;
                messageViewModel.ReplyUser = replyMessage.User;
            }
        }

        // The callback sends first and only then returns the same view model for the
        // UpdateType.New update.
        await UpdateChatDialogMessages(async () =>
        {
            // MapToSdo turns the view model into the object the service sends, tagged as a
            // NewMessage event.
            await _chatService.SendMessageAsync(messageViewModel.MapToSdo(), DataObject.Chat.ChatMessageEventType.NewMessage);

            return messageViewModel;

        }, type: UpdateType.New);
    }
}
