/*
 * Gives one receiver in a company the last message of a room, typed as the base chat payload.
 */
using System;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatRoomLastMessagePayloadSdo
    {
        public Guid RoomId { get; set; }
        public Guid CompanyId { get; set; }
        public Guid ReceiverId { get; set; }
        public ChatMessageBasePayloadSdo LastMessage { get; set; }
    }
}
