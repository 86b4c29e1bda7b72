/*
 * Reports a room's new picture, as a short string, to one receiver within a company.
 */
using Eltaria.DataObject.Chat;
using System;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatRoomPictureChangedPayloadSdo
    {
        public Guid RoomId { get; set; }
        public Guid CompanyId { get; set; }
        public Guid ReceiverId { get; set; }
        public string RoomPictureShort { get; set; }
    }
}
