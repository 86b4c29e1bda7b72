/*
 * Wraps the detail of one gift redemption in the shared controller response.
 */
using Eltaria.DataObject.Gift;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Gift
{
    public class GiftRedemptionDetailResponsePcl : ControllerResponsePcl
    {
        public GiftRedemptionDetailResponsePcl() { }

        public GiftRedemptionDetailSdo Redemption { get; set; }
    }
}
