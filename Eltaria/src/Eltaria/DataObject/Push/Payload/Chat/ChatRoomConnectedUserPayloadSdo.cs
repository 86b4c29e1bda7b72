/*
 * Carries the chat room participant record of a connected user.
 */
using Eltaria.DataObject.Chat;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatRoomConnectedUserPayloadSdo
    {
        public ChatRoomParticipantSdo ConnectedUser { get; set; }
    }
}
