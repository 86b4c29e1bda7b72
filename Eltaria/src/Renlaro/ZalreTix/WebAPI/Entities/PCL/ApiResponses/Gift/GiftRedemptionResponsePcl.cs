/*
 * Wraps one gift redemption in the shared controller response envelope.
 */
using Eltaria.DataObject.Gift;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Gift
{
    public class GiftRedemptionResponsePcl : ControllerResponsePcl
    {
        public GiftRedemptionResponsePcl() { }

        public GiftRedemptionSdo Redemption { get; set; }
    }
}
