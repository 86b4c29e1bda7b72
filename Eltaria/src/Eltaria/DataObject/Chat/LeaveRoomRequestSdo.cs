/*
 * Chat request with no extra fields; its type alone marks a leave-room request.
 */
namespace Eltaria.DataObject.Chat
{
    public class LeaveRoomRequestSdo : ChatMessageRequestSdo
    {
    }
}
