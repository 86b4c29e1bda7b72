/*
 * Receives interactions from chat message views. These are taps on a user's image by user id, on
 * links, images, documents and audio, plus long presses that carry copy action parameters.
 */
using System;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    public interface IChatMessageClickListener
    {
        void OnUserImageClicked(Guid userId);
        void OnMessageLongClicked(CopyActionParameters parameters);
        void OnLinkClicked(string link);
        void OnImageClicked(ChatDialogMessageViewModel message);
        void OnDocClicked(ChatDialogMessageViewModel message);
        void OnAudioClicked(ChatAudioPlayerViewModel message);
    }
}
