/*
 * Carries a chat room's identity and display settings to subscribers through the MvvmCross
 * messenger. Each constructor argument is copied into a settable property of the same meaning.
 * Unlike ShowChatRoomMessage, it holds no encryption type.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using System;

namespace Eltaria.Mobile.Core.Messenging.Chat
{
    public class ChangeCurrentChatRoomMessage : MvxMessage
    {
        /// <summary>
        /// otherParticipantId defaults to null, so a caller that leaves it out sends no
        /// participant.
        /// </summary>
        public ChangeCurrentChatRoomMessage(object sender, Guid roomId, PushGroupKeySdo groupKey, String roomName, RoomConversationTypeSdo conversationType, string mediaShortId,
            bool isMuted, Guid? otherParticipantId = null) : base(sender)
        {
            RoomId = roomId;
            GroupKey = groupKey;
            RoomName = roomName;
            ConversationType = conversationType;
            MediaShortId = mediaShortId;
            IsMuted = isMuted;
            OtherParticipantId = otherParticipantId;
        }

        public Guid RoomId { get; set; }

        public bool IsMuted { get; set; }

        public PushGroupKeySdo GroupKey { get; set; }
        public String RoomName { get; set; }
        public RoomConversationTypeSdo ConversationType { get; set; }
        public string MediaShortId { get; set; }
        public Guid? OtherParticipantId { get; set; }
    }

}
