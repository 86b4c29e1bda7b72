/*
 * Chat request with no extra fields; its type alone marks an is-typing signal.
 */
namespace Eltaria.DataObject.Chat
{
    public class IsTypingChatMessageRequestSdo : ChatMessageRequestSdo
    {
    }
}
