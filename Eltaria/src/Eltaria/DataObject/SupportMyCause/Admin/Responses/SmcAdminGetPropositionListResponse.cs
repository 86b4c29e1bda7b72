/*
 * Controller response for one page of admin propositions: paging info and plain, unwrapped list
 * items, in a list that starts empty.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.SupportMyCause.Admin.Responses
{
    public class SmcAdminGetPropositionListResponse : ControllerResponsePcl
    {
        public PagingItemSdo PagingInfos { get; set; }

        public List<SmcAdminPropositionListItemSdo> PaginatedList { get; set; } = new List<SmcAdminPropositionListItemSdo>();
    }
}
