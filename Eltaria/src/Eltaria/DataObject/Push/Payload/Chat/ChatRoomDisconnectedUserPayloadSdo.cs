/*
 * Carries the chat room participant record of a disconnected user.
 */
using Eltaria.DataObject.Chat;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatRoomDisconnectedUserPayloadSdo
    {
        public ChatRoomParticipantSdo DisconnectedUser { get; set; }
    }
}
