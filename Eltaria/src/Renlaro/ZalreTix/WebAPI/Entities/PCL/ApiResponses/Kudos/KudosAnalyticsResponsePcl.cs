/*
 * Returns analytics entries for one kudos, identified by its Guid, with the total user count
 * alongside them.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Kudos;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Kudos
{
    public class KudosAnalyticsResponsePcl : ControllerResponsePcl
    {
        public Guid KudosId { get; set; }
        public List<KudosAnalyticsEntrySdo> Analytics { get; set; }
        public int TotalUserCount { get; set; }
    }
}
