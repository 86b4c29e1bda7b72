/*
 * Controller response pairing an SMS price estimate with a flag that tells whether a balance is
 * reached.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Sms;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SharepointFolders
{
    public class EstimatePriceResponse : ControllerResponsePcl
    {
        public SmsPriceSdo PriceInfo { get; set; }
        public bool IsBalanceReached { get; set; }
    }
}
