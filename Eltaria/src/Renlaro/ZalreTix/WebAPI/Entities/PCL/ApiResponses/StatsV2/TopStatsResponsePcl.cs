/*
 * Returns one page of top stats items with paging information, along with Prop and IdQuery strings
 * that the class holds as set by the caller without checking.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.StatsV2.Top;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.StatsV2
{
    public class TopStatsResponsePcl : ControllerResponsePcl
    {
        #region constructors

        public TopStatsResponsePcl()
        {
        }

        #endregion

        #region properties

        public PagingItemSdo PagingInfos { get; set; }
        public IList<TopStatsItemSdo> PaginatedList { get; set; }
        public string Prop { get; set; }
        public string IdQuery { get; set; }

        #endregion
    }
}
