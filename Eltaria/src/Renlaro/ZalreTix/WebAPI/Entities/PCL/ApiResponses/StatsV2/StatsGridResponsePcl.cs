/*
 * Returns one page of stats grid rows, the paging information for that page, and an IdQuery
 * string; the constructor does nothing beyond the base default.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.StatsV2.Summary;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.StatsV2
{
    public class StatsGridResponsePcl : ControllerResponsePcl
    {
        #region constructors

        public StatsGridResponsePcl()
        {
        }

        #endregion

        #region properties

        public PagingItemSdo PagingInfos { get; set; }
        public IList<StatsGridItemSdo> PaginatedList { get; set; }

        public string IdQuery { get; set; }

        #endregion
    }
}
