using System;
using System.Collections.Generic;
using System.Linq;
using Renlaro.ZalreTix.WebAPI.Entities.Elnorel;
using Renlaro.ZalreTix.WebAPI.Entities.PCL;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Chat;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Enums;
using Eltaria.DataObject.Push;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Theme;
using Eltaria.Mobile.Common.Theme.Enums;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Helpers;
using Eltaria.Mobile.Core.Resx;
using Eltaria.Mobile.Core.Services.Cdn;
using Eltaria.Mobile.Core.Services.Stateful;
using Eltaria.Mobile.Core.Services.Stateless;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Notification;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ChatRoomSdoExtensions
    {
        public static IEnumerable<ChatDialogViewModel> ToChatDialogViewModels(this IEnumerable<ChatRoomSdo> rooms)
        {
            return rooms.Safe().Select(ToChatDialogViewModel)
                        .ToList();
        }

        /// <summary>
        /// Builds one chat list row. The unread badge stays 0 unless there is a current company
        /// whose id is not Guid.Empty, so the badge client is only asked about a real company.
        /// </summary>
        public static ChatDialogViewModel ToChatDialogViewModel(this ChatRoomSdo room)
        {
            string pictureUrl = ImageCdnService.Instance.GetChatRoomImage(room.ConversationType,
                                                                          room.MediaShortId,
                                                                          room.OtherParticipantId);

            Guid? companyId = EltariaApp.Instance.CurrentCompany?.Id;
            int unread = 0;
            if (companyId.HasValue)
            {
                if (companyId.Value != Guid.Empty)
                    unread = XService.Instance.BadgeIconClient.GetRoomBadgeValue(companyId.Value, room.Id);
            }

            var viewmodel = new ChatDialogViewModel
            {
                GroupKey = PushGroupKeySdo.ChatRoom,
                Id = room.Id,
                Name = room.Name,
                DialogPictureUrl = pictureUrl,
                UnreadCount = unread,
                LastMessage = room.LastMessage.ToViewModel(room.Id, PushGroupKeySdo.ChatRoom, true),
                CreationDate = room.CreationDate.ToLocalTime(),
                IsUpToDate = room.IsUpToDate,
                ConversationType = room.ConversationType,
                OtherParticipantId = room.OtherParticipantId,
                MediaShortId = room.MediaShortId,
                IsMuted = room.IsRoomMuted,
                HasAlreadyJoined = room.HasJoined,
                RoomEncryptionType = room.EncryptionType,
                PinWeight = room.PinWeight
            };

            // A deleted last message gets its deletion text first. SetLastMessageText below still
            // runs afterwards and can replace or extend that text.
            if (viewmodel.LastMessage is ChatDialogMessageViewModel lastMessageIfDeleted)
            {
                if (lastMessageIfDeleted.MessageState == BaseMessageViewModel.State.Deleted)
                {
                    lastMessageIfDeleted.Text = ChatHelper.GetDeletedResx(lastMessageIfDeleted.DeleterId,
                                                                          lastMessageIfDeleted.DeletionType,
                                                                          lastMessageIfDeleted.DeleterName);
                }
            }

            if (viewmodel.LastMessage != null)
            {
                viewmodel.LastMessage.SetLastMessageText();
            }

            return viewmodel;
        }

        /// <summary>
        /// Rewrites the preview text using the first rule that matches, in this order: image or
        /// GIF, link only, text plus link, file, audio. If none matches, the text is left as it is.
        /// For example, text "see" with link L becomes "see L".
        /// </summary>
        public static void SetLastMessageText(this ViewModels.Chat.Interfaces.IMessage LastMessage)
        {
            if (LastMessage == null)
                return;

            // Image and GIF come first, so any text or link on the same message is hidden behind
            // the icon.
            if (LastMessage.ContainsImage || LastMessage.GifViewModel != null)
            {
                LastMessage.Text = "📸";
                return;
            }

            if (LastMessage.Text.IsNullOrWhiteSpace() && LastMessage.LinkPreview != null)
            {
                LastMessage.Text = LastMessage.LinkPreview.Link;
                return;
            }

            // The Contains check keeps the link from being added twice when the typed text already
            // includes it.
            if (LastMessage.Text.IsNotNullOrWhiteSpace() && LastMessage.LinkPreview != null
                && !LastMessage.Text.Contains(LastMessage.LinkPreview.Link))
            {
                LastMessage.Text += $" {LastMessage.LinkPreview.Link}";
                return;
            }

            // Reached only when no image, GIF or link rule applied, so a file message with typed
            // text shows the icon instead of that text.
            if (LastMessage.ContainsFile)
            {
                LastMessage.Text = "📁";
                return;
            }

            if (LastMessage.ContainsAudio)
            {
                LastMessage.Text = "🗣";
                return;
            }
        }

        /// <summary>
        /// Share dialog rows reuse the same room picture lookup as the chat list but read no unread
        /// badge.
        /// </summary>
        public static IEnumerable<ChatShareDialogItemViewModel> ToChatSharkDialogItemViewModels(
            this IEnumerable<ChatRoomSdo> rooms)
        {
            return rooms.Safe().Select(r => ToChatShareDialogItemViewModel(r)).ToList();
        }

        public static ChatShareDialogItemViewModel ToChatShareDialogItemViewModel(this ChatRoomSdo room)
        {
            string pictureUrl = ImageCdnService.Instance.GetChatRoomImage(room.ConversationType,
                                                                          room.MediaShortId,
                                                                          room.OtherParticipantId);
            return new ChatShareDialogItemViewModel(room, pictureUrl);
        }
    }
}
