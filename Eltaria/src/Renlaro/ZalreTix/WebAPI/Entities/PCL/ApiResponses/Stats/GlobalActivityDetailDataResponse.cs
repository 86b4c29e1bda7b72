/*
 * Returns the global activity summary as a sequence of sections, each its own data object, for the
 * detail view.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Stats.GlobalActivity;
using Eltaria.DataObject.Stats.MemberEngagement;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Stats
{
    public class GlobalActivityDetailDataResponse : ControllerResponsePcl
    {
        public IEnumerable<GlobalActivitySummarySectionSdo> Sections { get; set; }
    }
}
