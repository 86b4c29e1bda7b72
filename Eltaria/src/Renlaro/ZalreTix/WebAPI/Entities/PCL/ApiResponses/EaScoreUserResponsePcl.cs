/*
 * Wraps one UserEaScoreGraphDataSdo graph payload inside a controller response.
 */
using Eltaria.DataObject.EaScore;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses
{
    public class EaScoreUserResponsePcl : ControllerResponsePcl
    {
        public UserEaScoreGraphDataSdo GraphData { get; set; }
    }
}
