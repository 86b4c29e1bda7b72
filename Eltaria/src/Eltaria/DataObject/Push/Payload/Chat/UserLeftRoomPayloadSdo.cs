/*
 * Reports a user leaving a room to one receiver. The leaving user's id is held in JoiningUserId,
 * with their full name alongside.
 */
using System;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class UserLeftRoomPayloadSdo
    {
        public Guid RoomId { get; set; }
        public Guid CompanyId { get; set; }
        public Guid ReceiverId { get; set; }
        public Guid JoiningUserId { get; set; }
        public string UserFullname { get; set; }
    }
}
