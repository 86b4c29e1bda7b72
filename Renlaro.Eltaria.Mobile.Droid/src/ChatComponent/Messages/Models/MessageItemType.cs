/*
 * The two kinds of chat list rows: messages and headers.
 */
namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages.Models
{
    public enum MessageItemType
    {
        Message,
        Header
    }
}
