/*
 * Defines what a chat message view model exposes: its ids, text, sender, creation time, kind and
 * media flags. It also has writable slots for a GIF and a link preview. Id, Text and IsLastMessage
 * can also be set after the message is created.
 */
using MvvmCross.ViewModels;
using Eltaria.Mobile.Core.ViewModels.Chat.Models;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;
using System;

namespace Eltaria.Mobile.Core.ViewModels.Chat.Interfaces
{
    public interface IMessage
    {
        Guid Id { get; set; }
        Guid AcknowledgmentId { get; }
        string Text { get; set; }
        IUser User { get; }
        DateTime CreatedAt { get; }
        ChatDialogMessageType Type { get; }
        ChatSystemMessageType SystemMessageType { get; }
        bool ContainsImage { get; }
        bool ContainsFile { get; }
        bool ContainsAudio { get; }
        bool IsLastMessage { get; set; }
        GifItemViewModel GifViewModel { get; set; }
        LinkPreviewViewModel LinkPreview { get; set; }
    }
}
