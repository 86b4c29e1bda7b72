/*
 * Describes a new chat room. It holds the acknowledgment, room, company and user ids, the name and
 * picture, the conversation and encryption types, a media short id, an optional other participant,
 * and the last message as any chat payload subclass.
 */
using Eltaria.DataObject.Chat;
using System;

namespace Eltaria.DataObject.Push.Payload.Chat
{
    public class ChatRoomCreatedPayloadSdo
    {
        public Guid AcknowledgmentId { get; set; }
        public Guid RoomId { get; set; }
        public Guid CompanyId { get; set; }
        public Guid UserId { get; set; }
        public string RoomName { get; set; }
        public string RoomPicture { get; set; }
        public RoomConversationTypeSdo ConversationType { get; set; }
        public string MediaShortId { get; set; }
        public Guid? OtherParticipantId { get; set; }
        public RoomEncryptionTypeSdo EncryptionType { get; set; }
        public ChatMessageBasePayloadSdo LastMessage { get; set; }
    }
}
