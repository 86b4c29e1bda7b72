/*
 * Response extending ControllerResponsePcl with one page of CommunicationItemSdo entries and a
 * PagingItemSdo holding the paging details.
 */
using Eltaria.DataObject.Communication;
using Eltaria.DataObject.Common;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Communication
{
    public partial class CommunicationListResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<CommunicationItemSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
