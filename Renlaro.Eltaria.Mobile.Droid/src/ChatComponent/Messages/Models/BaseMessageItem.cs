/*
 * Base type for rows of the message list; each item carries the MessageItemType given to its
 * protected constructor.
 */
namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.Models
{
    public abstract class BaseMessageItem
    {
        private BaseMessageItem()
        {
        }

        protected BaseMessageItem(MessageItemType type)
        {
            Type = type;
        }

        public MessageItemType Type { get; set; }
    }
}
