/*
 * Paged response of user list items for an audience, with paging details; the empty constructor
 * leaves both null.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.User;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Audience
{
    public class UserAudienceListResponsePcl : ControllerResponsePcl
    {
        public UserAudienceListResponsePcl() { }
        public PagingItemSdo PagingInfos { get; set; }
        public IList<UserListItemSdo> PaginatedList { get; set; }
    }
}
