/*
 * Kinds of copy, reaction and forwarding actions on a chat message, with None as the default zero
 * value.
 */
namespace Eltaria.Mobile.Core.ViewModels.Chat.Models
{
    public enum CopyMessageActionType
    {
        None,

        CopyMessage,
        
        CopyLink,
        Sigle,
        All,
        Image,
        Reaction,
        ReactToMessage,
        MessageBubble,
        LinkPreviewMessage,
        ForwardWithCopyText
    }
}
