/*
 * Identifies a redemption by Guid and carries a free-text refusal note.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequest.Gift
{
    public class GiftRedemptionRefuseRequestPcl
    {
        public Guid rdnId { get; set; }
        public string refusalNote { get; set; }
    }
}
