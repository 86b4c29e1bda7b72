/*
 * Pairs a reward Guid with a user Guid for a redemption request.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequest.Gift
{
    public class GiftRedemptionRequestPcl
    {
        public Guid rewardId { get; set; }
        public Guid usrId { get; set; }
    }
}
