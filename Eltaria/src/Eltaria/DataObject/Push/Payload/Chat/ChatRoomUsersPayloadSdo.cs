/*
 * Carries a list of chat room participant records.
 */
using Eltaria.DataObject.Chat;
using System.Collections.Generic;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatRoomUsersPayloadSdo
    {
        public List<ChatRoomParticipantSdo> Users { get; set; }
    }
}
