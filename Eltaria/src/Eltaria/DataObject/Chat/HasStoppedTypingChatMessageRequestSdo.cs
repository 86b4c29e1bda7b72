/*
 * Chat request with no extra fields; its type alone marks a stopped-typing signal.
 */
namespace Eltaria.DataObject.Chat
{
    public class HasStoppedTypingChatMessageRequestSdo : ChatMessageRequestSdo
    {
    }
}
