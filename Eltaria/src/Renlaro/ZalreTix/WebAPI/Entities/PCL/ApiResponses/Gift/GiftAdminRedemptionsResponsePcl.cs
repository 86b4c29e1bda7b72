/*
 * Returns one page of gift redemptions for admins, with nullable paging details placing the page
 * within the full list.
 */
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Gift;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Gift
{
    public class GiftAdminRedemptionsResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<GiftRedemptionItemSdo> PaginatedList { get; set; }

        public PagingItemSdo? PagingInfos { get; set; }
    }
}
