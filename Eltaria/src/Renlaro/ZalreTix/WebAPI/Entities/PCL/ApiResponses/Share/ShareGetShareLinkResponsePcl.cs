/*
 * Returns a share link and code, plus a flag telling the client the daily limit has been reached.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Share;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Share
{
    public class ShareGetShareLinkResponsePcl : ControllerResponsePcl
    {
        public string Link { get; set; }
        public string Code { get; set; }
        public bool IsDailyLimitReached { get; set; }
    }
}
