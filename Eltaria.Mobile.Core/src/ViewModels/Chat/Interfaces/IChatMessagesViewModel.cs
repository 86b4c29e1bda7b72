/*
 * Contract for chat message actions. It provides async commands to copy, delete, reply to or show
 * the detail of a message and to copy a link, plus the room's conversation type.
 */
using Eltaria.DataObject.Chat;
using MvvmCross.Commands;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Eltaria.Mobile.Core.ViewModels.Chat.Interfaces
{
    public interface IChatMessagesViewModel
    {        
        IMvxAsyncCommand<ChatDialogMessageViewModel> CopyMessageCommand {get;}
        IMvxAsyncCommand<ChatDialogMessageViewModel> DeleteMessageCommand { get;}
        IMvxAsyncCommand<string> CopyLinkCommand { get;}
        IMvxAsyncCommand<ChatDialogMessageViewModel> ReplyCommand { get;}
        IMvxAsyncCommand<ChatDialogMessageViewModel> ShowMessageDetail { get; }
        RoomConversationTypeSdo ConversationType { get; set; }
    }
}
