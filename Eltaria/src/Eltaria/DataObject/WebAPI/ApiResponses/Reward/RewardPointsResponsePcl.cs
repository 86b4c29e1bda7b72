/*
 * Controller response reporting two separate point totals, one from Eltaria and one from the
 * reward provider.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Reward
{
    public class RewardPointsResponsePcl : ControllerResponsePcl
    {
        public int PointsFromEltaria { get; set; }

        public int PointsFromRewardProvider { get; set; }
    }
}
