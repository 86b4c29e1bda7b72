/*
 * Sends one chat text message optimistically. Mentions are merged into the text first, and a
 * request is built with a fresh acknowledgment id. A local outgoing message view model carrying
 * that same id is added to the chat right away in the sending state, and only then is the request
 * pushed through SignalR. The first URL in the text adds web-link metadata to the request and
 * starts a background link preview. The text is also classified by where that link sits. The new
 * message becomes Result.LastMessage, and the message cache is saved after the send.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using DynamicData;
using MvvmCross;
using MvvmCross.Commands;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.DataObject.Push.Payload.Chat.Metadatas;
using Eltaria.DataObject.Search;
using Eltaria.DataObject.Users;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Common.Services.Chat;
using Eltaria.Mobile.Core.Controls.MentionBox;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Messages.Chat;
using Eltaria.Mobile.Core.MvvmCrossElements;
using Eltaria.Mobile.Core.OpenGraph;
using Eltaria.Mobile.Core.Serializer;
using Eltaria.Mobile.Core.Services;
using Eltaria.Mobile.Core.Services.Chat;
using Eltaria.Mobile.Core.Services.Cms;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Notifications;
using Eltaria.Mobile.Core.Services.SignalR;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Chat.Helpers;
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.Dialogs;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Attachment;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Reactions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.User;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme.Extensions;
using Eltaria.Search.Models;
using Eltaria.Signal.Services.Chat;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using static Eltaria.Mobile.Core.ViewModels.Base.MvxViewModelExtensions;
using static Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels.BaseMessageViewModel;

namespace Eltaria.Mobile.Core.ViewModels.Chat
{
    public partial class ChatMessagesViewModel : BaseViewModel<ChatMessagesViewModel.Navigation, ChatRoomDetailViewModel.Result>, IChatMessagesViewModel
    {
        private async Task SendMessage(string message)
        {
            // Mentions are read before the text is rewritten. If FillCommentWithMentions throws,
            // the mention box is reset, a warning toast is shown, MentionsCleaned is raised, the
            // exception is logged and nothing is sent.
            var userMentions = MentionBox.Instance.UserMentions;
            try
            {
                message = message.FillCommentWithMentions(userMentions);
            }
            catch (Exception ex)
            {
                MentionBox.Instance.Reset();
                ToastMessagingService.Instance.SendToast(this, ToastMessageType.Warning, PostStrings.FailedToAddMentions);
                MentionsCleaned?.Invoke(this, new EventArgs());
                AppLogger.Instance.TrackException(ex);
                return;
            }

            try
            {
                // The new Guid is copied into the local message's AcknowledgmentId below, so the
                // request and the on-screen message share one id. OriginalMessageId stays null
                // unless a reply target with an original message is set.
                var sendChatMessageRequestSdo = new SendChatMessageRequestSdo()
                {
                    AcknowledgmentId = Guid.NewGuid(),
                    TargetedGroup = RoomKey,
                    TargetedGroupId = RoomId,
                    Message = message,
                    OriginalMessageId = CurrentAnswer?.OriginalMessage?.Id
                };
                // Only the first URL found is used. Metadata and a preview are created only when
                // it is not blank.
                var urlLink = message.ExtractFirstUrl();

                LinkPreviewViewModel linkPreview = null;
                if (urlLink.IsNotNullOrWhiteSpace())
                {
                    sendChatMessageRequestSdo.Metadata = new Dictionary<string, object>
                        {
                            { "content_type", ChatMessageContentTypes.WebLink.ToString() },
                            { "message_link", urlLink }
                        };

                    linkPreview = new LinkPreviewViewModel(urlLink, true);
                    // The loaded handler is attached before initialization starts, so a preview
                    // that finishes quickly still raises it.
                    linkPreview.LinkPreviewHasLoaded += linkPreview_LinkPreviewHasLoaded;
                    // The preview loads on a thread-pool task that is not awaited, so sending does
                    // not wait for it.
                    _ = Task.Run(async () =>
                    {
                        await linkPreview.Initialize(CancellationToken);
                    });
                }
                //show message in chat screen
                var chatMessageBase = new ChatDialogMessageViewModel()
                {
                    MessageState = State.IsSending,
                    OriginalMessage = CurrentAnswer != null ? CurrentAnswer.OriginalMessage : null,
                    AcknowledgmentId = sendChatMessageRequestSdo.AcknowledgmentId,
                    SectionIndex = 0,
                    RowIndex = 0,
                    CreatorId = EltariaApp.Instance.CurrentUserProfile.User.Id,
                    CreatedAt = DateTime.Now,
                    Text = message,
                    User = new ChatDialogUserViewModel()
                    {
                        Id = EltariaApp.Instance.CurrentUserProfile.User.Id,
                        Fullname = EltariaApp.Instance.CurrentUserProfile.User.DisplayName,
                        ImageUrl = Mobile.Core.Services.Cdn.ImageCdnService.Instance.GetUserProfileImage(EltariaApp.Instance.CurrentUserProfile.User.Id, MediaSize.Thumbnail),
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
                        MyReactionType = null,
                    },
                    LinkPreview = linkPreview
                };
                // Result is created on demand for this room so the caller can read the latest
                // message when this screen returns.
                if (Result == null)
                {
                    Result = new ChatRoomDetailViewModel.Result(RoomId);
                }
                Result.LastMessage = chatMessageBase;
                // Check if the message is only the link with nothing else.
                var link = linkPreview?.Link ?? string.Empty;
                var trimmedMensaje = chatMessageBase.Text.ValueOrEmpty().Trim();
                if (link.IsNotNullOrWhiteSpace())
                {
                    trimmedMensaje = trimmedMensaje.Replace(link, string.Empty);
                }
                // The non-blank check on message stops an empty text from being marked as
                // link-only.
                if (trimmedMensaje.Length == 0 && !String.IsNullOrEmpty(message.Trim()))
                {
                    chatMessageBase.ContainsOnlyLink = true;
                    chatMessageBase.ContainsLinkFirstPosition = false;
                    chatMessageBase.ContainsLinkLastPosition = false;
                }
                else if (chatMessageBase.Text.IndexOf(link) == 0 && !String.IsNullOrWhiteSpace(link))
                {
                    // IndexOf returns 0 for an empty link, so the whitespace check keeps messages
                    // without a link out of this branch.
                    chatMessageBase.ContainsLinkFirstPosition = true;
                }
                else
                {
                    chatMessageBase.ContainsLinkFirstPosition = false;
                    if (chatMessageBase.Text.LastIndexOf(link.LastOrDefault()) == chatMessageBase.Text.Length - 1)
                        chatMessageBase.ContainsLinkLastPosition = true;
                    else
                        chatMessageBase.ContainsLinkLastPosition = false;
                }
                chatMessageBase.Reactions.ParentChat = chatMessageBase.ToOriginalReactions();
                // The message is added before the network send, so it shows immediately in the
                // IsSending state.
                await AddMessage(chatMessageBase, true);

                // The reply target is cleared only after the message has captured it, so the next
                // message is not sent as a reply.
                CurrentAnswer = null;

                //Set user state is typing to false --> Stop showing typing indicator in the dialog of the other person
                await HasStoppedTypingCommand.ExecuteAsync();

                // Removing the handler before adding it keeps a single ShouldRetry subscription on
                // this message.
                chatMessageBase.ShouldRetry -= messageViewModel_ShouldRetry;
                chatMessageBase.ShouldRetry += messageViewModel_ShouldRetry;

                // The retry timer starts before the send is awaited, and retries are raised
                // through ShouldRetry.
                chatMessageBase.StartRetryTimer();

                // A false return marks the local message Failed. An exception skips the cache save
                // and goes to ManageViewModelException.
                if (!await SignalRService.Instance.SendMessage(sendChatMessageRequestSdo, EltariaApp.Instance.CurrentUserProfile.User.Id, false))
                {
                    chatMessageBase.MessageState = State.Failed;
                }
                // The cache is saved whether the send returned true or false.
                await SaveMessagesInCache(false);
            }
            catch (Exception ex)
            {
                ManageViewModelException(ex);
            }
        }
    }
}
