/*
 * Returns one page of public user items together with the paging information that says where that
 * page sits.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.PublicUserCard;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.PublicUserCard
{
    public class PublicUserListResponsePcl : ControllerResponsePcl
    {
        public PublicUserListResponsePcl() : base() { }
        public PagingItemSdo PagingInfos { get; set; }

        public IList<PublicUserItemSdo> PaginatedList { get; set; }
    }
}
