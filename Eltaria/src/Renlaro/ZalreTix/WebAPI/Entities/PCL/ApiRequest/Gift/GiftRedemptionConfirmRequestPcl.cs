/*
 * Request body naming, by Guid, the redemption to confirm.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequest.Gift
{
    public class GiftRedemptionConfirmRequestPcl
    {
        public Guid rdnId { get; set; }
    }
}
