/*
 * Carries a chat room's identity, display settings and encryption type to subscribers. Each
 * constructor argument is copied into a settable property of the same meaning.
 */
using MvvmCross.Plugin.Messenger;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;
using System;

namespace Eltaria.Mobile.Core.Messenging.Chat;
public class ShowChatRoomMessage : MvxMessage
{
    /// <summary>
    /// encryptionType comes before otherParticipantId among the parameters but is assigned last.
    /// otherParticipantId stays optional and defaults to null.
    /// </summary>
    public ShowChatRoomMessage(object sender, Guid roomId, PushGroupKeySdo groupKey, string roomName, RoomConversationTypeSdo conversationType,
        string mediaShortId, bool isMuted, RoomEncryptionTypeSdo encryptionType, Guid? otherParticipantId = null) : base(sender)
    {
        RoomId = roomId;
        GroupKey = groupKey;
        RoomName = roomName;
        ConversationType = conversationType;
        MediaShortId = mediaShortId;
        IsMuted = isMuted;
        OtherParticipantId = otherParticipantId;
        RoomEncryptionType = encryptionType;
    }

    public Guid RoomId { get; set; }

    public String RoomName { get; set; }

    public PushGroupKeySdo GroupKey { get; set; }

    public RoomConversationTypeSdo ConversationType { get; set; }

    public string MediaShortId { get; set; }

    public bool IsMuted { get; set; }

    public Guid? OtherParticipantId { get; set; }

    public RoomEncryptionTypeSdo RoomEncryptionType { get; set; }
}
