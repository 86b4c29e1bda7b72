using System;
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Chat
{
    /// <summary>
    /// Unread chat messages, room by room.
    /// </summary>
    public class GetRoomMessageUnreadCountResponse : ControllerResponsePcl
    {
        /// <summary>
        /// The number of unread messages of each room, by room id.
        /// </summary>
        public Dictionary<Guid, int> UnreadCountByRoom { get; set; }
    }
}
