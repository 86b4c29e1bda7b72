/*
 * Returns the list of gift redemptions shaped for the front end inside the shared response.
 */
using Eltaria.DataObject.Gift;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Gift
{
    public class GiftRedemptionListResponsePcl : ControllerResponsePcl
    {
        public GiftRedemptionListResponsePcl() { }

        public List<GiftRedemptionFrontItemSdo> Redemptions { get; set; }
    }
}
