/*
 * Chat request with no extra fields; its type alone marks a join-room request.
 */
namespace Eltaria.DataObject.Chat
{
    public class JoinRoomRequestSdo : ChatMessageRequestSdo
    {
    }
}
