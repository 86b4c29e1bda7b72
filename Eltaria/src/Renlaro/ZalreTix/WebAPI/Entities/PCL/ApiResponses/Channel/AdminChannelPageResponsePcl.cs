/*
 * Carries one page of admin channel items together with its paging details, on top of the shared
 * controller response fields.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.WebAPI.ApiResponses.Channel.AdminPage;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Channel
{
    public class AdminChannelPageResponsePcl : ControllerResponsePcl
    {
        public IList<AdminChannelItemSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
