using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Chat
{
    /// <summary>
    /// Unread chat messages, room by room.
    /// </summary>
    public class GetRoomMessageUnreadCountResponse : ControllerResponsePcl
    {
    }
}
