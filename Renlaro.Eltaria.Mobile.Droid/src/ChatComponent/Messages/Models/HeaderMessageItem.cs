/*
 * Message list row that carries an IMessageGroup and is tagged with MessageItemType.Header through
 * the base constructor.
 */
using Eltaria.Mobile.Core.ViewModels.Chat.Interfaces;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.Models
{
    public class HeaderMessageItem : BaseMessageItem
    {
        public HeaderMessageItem(IMessageGroup messageGroup) : base(MessageItemType.Header)
        {
            MessageGroup = messageGroup;
        }

        public IMessageGroup MessageGroup { get; set; }
    }
}
