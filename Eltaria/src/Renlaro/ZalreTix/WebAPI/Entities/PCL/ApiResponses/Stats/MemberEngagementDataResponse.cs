/*
 * Wraps member engagement statistics in a single Data property on top of the base response fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Stats.GlobalActivity;
using Eltaria.DataObject.Stats.MemberEngagement;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Stats
{
    public class MemberEngagementDataResponse : ControllerResponsePcl
    {
        public MemberEngagementStatsSdo Data { get; set; }
    }
}
