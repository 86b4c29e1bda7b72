/*
 * Holds one page of chat room participants together with its paging details, alongside the
 * inherited ControllerResponsePcl fields.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Chat;
using Eltaria.DataObject.Common;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Chat
{
    /// <summary>
    /// One page of a room's participants.
    /// </summary>
    public class GetParticipantsListResponse : ControllerResponsePcl
    {
        public List<ChatRoomParticipantSdo> PaginatedList { get; set; }
        /// <summary>
        /// Set separately from PaginatedList; nothing here keeps the two consistent.
        /// </summary>
        public PagingItemSdo PagingInfos { get; set; }
    }
}
