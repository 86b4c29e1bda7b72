/*
 * Returns one page of gift transactions for admins, with nullable paging details placing the page
 * within the full list.
 */
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Gift;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Gift
{
    public class GiftAdminTransactionsResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<GiftTransactionListItemSdo> PaginatedList { get; set; }

        public PagingItemSdo? PagingInfos { get; set; }
    }
}
