/*
 * Returns one page of GDPR request wrappers, together with the paging information that describes
 * that page, as a controller response.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.User.Gdpr;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Gdpr
{
    public class GdprRequestListResponsePcl : ControllerResponsePcl
    {
        public PagingItemSdo PagingInfos { get; set; }

        public List<UserGdprRequestWrapper> PaginatedList { get; set; }
    }
}
