/*
 * Reports a room's new name together with the room, company and user ids.
 */
using Eltaria.DataObject.Chat;
using System;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatRoomNameChangedPayloadSdo
    {
        public Guid RoomId { get; set; }
        public Guid CompanyId { get; set; }
        public Guid UserId { get; set; }
        public string RoomName { get; set; }
    }
}
