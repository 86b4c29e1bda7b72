/*
 * One chat room as listed for a user: last message, unread count, mute, view and join state,
 * conversation and encryption types, and a pin weight.
 */
using System;
using Eltaria.DataObject.Push.Payload.Chat;

namespace Eltaria.DataObject.Chat
{
    public class ChatRoomSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public ChatMessageBasePayloadSdo LastMessage { get; set; }
        public DateTime CreationDate { get; set; }
        public int UnreadCount { get; set; }
        public bool IsUpToDate { get; set; }
        public string MediaShortId { get; set; }
        public RoomConversationTypeSdo ConversationType { get; set; }
        /// <summary>
        /// Nullable; nothing in this class ties it to ConversationType.
        /// </summary>
        public Guid? OtherParticipantId { get; set; }
        public bool IsRoomMuted { get; set; }
        /// <summary>
        /// Null until set, unlike CreationDate, which is never null.
        /// </summary>
        public DateTime? LastViewDate { get; set; }
        public bool HasJoined { get; set; }
        public RoomEncryptionTypeSdo EncryptionType { get; set; }
        public int PinWeight { get; set; }
    }
}
