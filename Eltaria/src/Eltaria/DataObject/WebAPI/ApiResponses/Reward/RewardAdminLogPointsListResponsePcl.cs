/*
 * Controller response returning a page of user reward point records as a sequence, with paging
 * information for that page.
 */
using System.Collections.Generic;

using Eltaria.DataObject.Common;
using Eltaria.DataObject.Rewards;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Reward
{
    public class RewardAdminLogPointsListResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<RewardUserPointsSdo> PaginatedList { get; set; }

        public PagingItemSdo PagingInfos { get; set; }
    }
}
