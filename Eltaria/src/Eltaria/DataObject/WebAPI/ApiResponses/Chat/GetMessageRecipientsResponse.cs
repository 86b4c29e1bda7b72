using System.Collections.Generic;
using Eltaria.DataObject.Chat;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Chat
{
    /// <summary>
    /// Who of a room's participants read a message, and who did not yet.
    /// </summary>
    public class GetMessageRecipientsResponse : ControllerResponsePcl
    {
        public List<ChatRoomParticipantSdo> ReadUserList { get; set; }

        public List<ChatRoomParticipantSdo> UnreadUserList { get; set; }
    }
}
