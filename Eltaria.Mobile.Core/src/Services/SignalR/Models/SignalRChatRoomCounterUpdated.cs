/*
 * Pairs a room id with a new counter value. NewValue is fixed at construction, while RoomId
 * remains publicly settable.
 */
using System;

namespace Eltaria.Mobile.Core.Services.SignalR.Models
{
    public class SignalRChatRoomCounterUpdated
    {
        public SignalRChatRoomCounterUpdated(Guid roomId, int newValue)
        {
            RoomId = roomId;
            NewValue = newValue;
        }

        public int NewValue { get; }

        public Guid RoomId { get; set; }
    }
}
