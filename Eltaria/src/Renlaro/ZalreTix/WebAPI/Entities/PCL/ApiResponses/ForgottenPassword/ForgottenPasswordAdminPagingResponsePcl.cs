/*
 * Returns one page of forgotten password requests for admins; the paging details are nullable and
 * may be absent.
 */
using Eltaria.DataObject.Common;
using Eltaria.DataObject.ForgottenPassword;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ForgottenPassword
{
    public class ForgottenPasswordAdminPagingResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<ForgottenPwdDemandListItemSdo> PaginatedList { get; set; }

        public PagingItemSdo? PagingInfos { get; set; }
    }
}
