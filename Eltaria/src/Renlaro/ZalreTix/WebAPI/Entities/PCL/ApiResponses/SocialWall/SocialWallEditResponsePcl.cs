/*
 * Returns the outcome of a social wall edit as a ResponseType status on top of the base success
 * fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.SocialWall
{
    public class SocialWallEditResponsePcl : ControllerResponsePcl
    {
        #region Constructor

        public SocialWallEditResponsePcl()
        {
        }

        #endregion
        #region properties
        public ResponseType Status { get; set; }
        #endregion
    }
}
