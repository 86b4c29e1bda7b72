using Eltaria.DataObject.Chat;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Chat
{
    /// <summary>
    /// One room's details, as the room's conversation infos are read from.
    /// </summary>
    public class GetRoomDetailResponse : ControllerResponsePcl
    {
        public ChatRoomDetailSdo RoomDetail { get; set; }
    }
}
