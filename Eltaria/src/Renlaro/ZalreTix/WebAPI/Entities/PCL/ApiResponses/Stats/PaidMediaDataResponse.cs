/*
 * Returns paid media statistics, grouped as PaidMediaStatsByGroupSdo defines, in Data.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Stats.PaidMedia;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Stats
{
    public class PaidMediaDataResponse : ControllerResponsePcl
    {
        public PaidMediaStatsByGroupSdo Data { get; set; }
    }
}
