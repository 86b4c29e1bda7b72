/*
 * Hands subscribers the chat message view model whose available reactions should be shown, stored
 * as ChatMessage.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Eltaria.Mobile.Core.Messenging.Chat;

public class ShowAvailableReactionsMessage : MvxMessage
{
    public ShowAvailableReactionsMessage(object sender, ChatDialogMessageViewModel messageViewModel) : base(sender)
    {
        ChatMessage = messageViewModel;
    }

    public ChatDialogMessageViewModel ChatMessage { get; set; }
}
