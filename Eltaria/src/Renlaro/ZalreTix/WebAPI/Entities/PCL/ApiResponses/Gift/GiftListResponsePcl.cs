/*
 * Returns the list of gift rewards together with promotion statistics in the shared controller
 * response.
 */
using Eltaria.DataObject.Gift;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Gift
{
    public class GiftListResponsePcl : ControllerResponsePcl
    {
        public GiftListResponsePcl() { }

        public List<GiftRewardListItemSdo> Rewards { get; set; }
        public GiftPromotionStatSdo PromotionStats { get; set; }
    }
}
