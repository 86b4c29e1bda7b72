/*
 * One page of provider records with its paging info, on top of the common ControllerResponsePcl
 * fields.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.AdminThirdPartyAuthProvider
{
    public class AdminThirdPartyAuthProviderListResponseSdo : ControllerResponsePcl
    {
        public IEnumerable<AdminThirdPartyAuthProviderSdo> PaginatedList { get; set; }

        public  PagingItemSdo PagingInfos { get; set; }
    }
}
