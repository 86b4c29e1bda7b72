/*
 * Controller response for a paged leads list. It carries the LeadItemSdo items, the paging
 * information and an IdQuery string.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Leads;
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Leads
{
    public class ListLeadsResponse : ControllerResponsePcl
    {

        public IEnumerable<LeadItemSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }

        public string IdQuery { get; set; }
    }
}
