/*
 * Groups a room's push group key, id and encryption type. RoomId can only be set through the
 * constructor, while GroupKey and EncryptionType remain publicly settable after creation.
 */
using System;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Push;

namespace Eltaria.Mobile.Core.Services.SignalR.Models
{
    public class SignalRRoomInfos
    {
        private SignalRRoomInfos()
        { }

        public SignalRRoomInfos(PushGroupKeySdo groupKey, Guid roomId, RoomEncryptionTypeSdo encryptionType)
        {
            GroupKey = groupKey;
            RoomId = roomId;
            EncryptionType = encryptionType;
        }

        public PushGroupKeySdo GroupKey { get; set; }

        public Guid RoomId { get; private set; }

        public RoomEncryptionTypeSdo EncryptionType { get; set; }
    }
}
