/*
 * Returns the app share popin configuration as its single payload.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Share;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Share
{
    public class ShareGetAppPopinConfigResponsePcl : ControllerResponsePcl
    {
        public AppSharePopinConfig Config { get; set; }
    }
}
