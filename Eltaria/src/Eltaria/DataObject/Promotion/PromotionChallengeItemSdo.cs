/*
 * A promotion item that wraps a challenge together with its promotion status; the constructor
 * fixes the item type to Challenge through the base class.
 */
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Challenges.Enums;

namespace Eltaria.DataObject.Promotion
{
    public class PromotionChallengeItemSdo : PromotionItemSdo
    {
        public PromotionChallengeItemSdo() : base(PromotionItemTypeSdo.Challenge)
        {
        }

        public ChallengeSdo ChallengeInfos { get; set; }
        public ChallengePromotionStatusSdo Status { get; set; }
    }
}
