/*
 * Controller response carrying one chat room, as a ChatRoomSdo, alongside the base response
 * fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Chat;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Chat
{
    public class ChatShareResponse : ControllerResponsePcl
    {
        public ChatRoomSdo Room { get; set; }
    }
}
