/*
 * Returns one gift reward, its redemption items, and RedemptionCompter, a dictionary from Guid
 * keys to integer values.
 */
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Gift;
using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Gift
{
    public class GiftDetailResponsePcl : ControllerResponsePcl
    {
        public GiftDetailResponsePcl() { }

        public GiftRewardSdo Reward { get; set; }
        public List<GiftRedemptionItemSdo> RedemptionListItem { get; set; }
        public Dictionary<Guid, int> RedemptionCompter { get; set; }
    }
}
