/*
 * Returns one page of invitations plus the paging details for the full list.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Invitation;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Invitation
{
    public class InvitationListResponse : ControllerResponsePcl
    {
        public IEnumerable<InvitationSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
