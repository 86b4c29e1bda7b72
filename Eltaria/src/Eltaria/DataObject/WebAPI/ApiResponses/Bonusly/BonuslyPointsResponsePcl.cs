using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Bonusly
{
    /// <summary>
    /// The Bonusly points of the user.
    /// </summary>
    public class BonuslyPointsResponsePcl : ControllerResponsePcl
    {
        public int PointsFromBonusly { get; set; }

        public int PointsFromEltaria { get; set; }
    }
}
