using System.Collections.Generic;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Common;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Chat
{
    /// <summary>
    /// One page of the user's chat rooms.
    /// </summary>
    public class GetRoomsResponse : ControllerResponsePcl
    {
        public List<ChatRoomSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
