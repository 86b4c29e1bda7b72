/*
 * Wraps the global activity statistics used to draw the chart in a single Data property.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Stats.GlobalActivity;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Stats
{
    public class GlobalActivityChartDataResponse : ControllerResponsePcl
    {
        public GlobalActivityStatsSdo Data { get; set; }
    }
}
