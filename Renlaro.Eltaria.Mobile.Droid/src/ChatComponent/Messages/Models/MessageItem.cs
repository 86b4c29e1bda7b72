/*
 * Message list row of type Message that wraps a single IMessage for display.
 */
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.Models
{
    public class MessageItem : BaseMessageItem
    {
        public MessageItem(IMessage message) : base(MessageItemType.Message)
        {
            Message = message;
        }

        public IMessage Message { get; set; }
    }
}
