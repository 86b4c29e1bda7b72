/*
 * Carries a gift redemption's recipient and creator ids, both Guid.Empty until set.
 */
using System;

namespace Eltaria.DataObject.Gift
{
    public class GiftRedemptionProtagonistInfosSdo
    {
        public Guid RecipientId { get; set; }
        public Guid CreatorId { get; set; }
    }
}
