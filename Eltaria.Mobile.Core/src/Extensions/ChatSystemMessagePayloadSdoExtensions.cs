/*
 * Reads the "MessageType" entry from a chat system message's metadata and maps its string to a
 * ChatSystemMessageType value, with None as the fallback.
 */
using System;
using Eltaria.DataObject.Push.Payload.Chat;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Chat.SubViewModels;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class ChatSystemMessagePayloadSdoExtensions
    {
        public static ChatSystemMessageType GetSystemMessageType(this ChatSystemMessagePayloadSdo systemMessage)
        {
            // A missing key gives None, but Metadata itself must be non-null, or the TryGetValue
            // call throws.
            if (!systemMessage.Metadata.TryGetValue("MessageType", out object messageTypeObj))
                return ChatSystemMessageType.None;

            // The as cast yields null when the stored value is not a string, and null matches no
            // case below, so it ends at None.
            var messageType = messageTypeObj as String;
            // Matching is exact and case-sensitive, and some wire names differ from the enum
            // names: for example "UserInvited" maps to UserInvitedBy and "ChatUserJoinedRoom" maps
            // to UserJoinedRoom.
            switch (messageType)
            {
                case "RoomCreated": return ChatSystemMessageType.RoomCreated;
                case "RoomNameChanged": return ChatSystemMessageType.RoomNameChanged;
                case "ChatUserJoinedRoom": return ChatSystemMessageType.UserJoinedRoom;
                case "ChatUserLeftRoom": return ChatSystemMessageType.UserLeftRoom;
                case "UserInvited": return ChatSystemMessageType.UserInvitedBy;
                case "UserKicked": return ChatSystemMessageType.UserKickedBy;
                case "RoomPictureChanged": return ChatSystemMessageType.RoomPictureChanged;
                case "EncryptedUserInvited": return ChatSystemMessageType.EncryptedUserInvited;
                case "EncryptedUserJoined": return ChatSystemMessageType.EncryptedUserJoined;
                case "HistoryRemoved": return ChatSystemMessageType.HistoryRemoved;
                case "AdminAdded": return ChatSystemMessageType.AdminAdded;
                case "AdminRemoved": return ChatSystemMessageType.AdminRemoved;
            }

            // Any string not listed above also yields None.
            return ChatSystemMessageType.None;
        }
    }
}
