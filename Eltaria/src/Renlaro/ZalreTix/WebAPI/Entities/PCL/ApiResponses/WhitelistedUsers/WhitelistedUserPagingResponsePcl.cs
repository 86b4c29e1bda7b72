/*
 * Returns a page of WhiteListedUserItemSdo entries with the PagingItemSdo that describes it, in
 * the same shape as the GDPR list response.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.WhiteListedUsers;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.WhitelistedUsers
{
    public class WhitelistedUserPagingResponsePcl : ControllerResponsePcl
    {
        public PagingItemSdo PagingInfos { get; set; }

        public IList<WhiteListedUserItemSdo> PaginatedList { get; set; }
    }
}
