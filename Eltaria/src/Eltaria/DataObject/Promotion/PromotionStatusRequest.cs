/*
 * Pairs a challenge identifier with a ChallengePromotionStatusSdo value for a status request.
 */
using System;

namespace Eltaria.DataObject.Promotion
{
    using Challenges.Enums;
    public class PromotionStatusRequest
    {
        public Guid ChallengeId { get; set; }
        public ChallengePromotionStatusSdo Status { get; set; }
        
    }
}
