using System.Collections.Generic;
using Eltaria.DataObject.Push.Payload.Chat;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Chat
{
    /// <summary>
    /// One page of a room's messages, newest first. ContinuationToken asks for the next page; it is
    /// null once there is none.
    /// </summary>
    public class GetRoomMessagesResponse : ControllerResponsePcl
    {
        public List<ChatMessageBasePayloadSdo> Messages { get; set; }

        public string ContinuationToken { get; set; }
    }
}
