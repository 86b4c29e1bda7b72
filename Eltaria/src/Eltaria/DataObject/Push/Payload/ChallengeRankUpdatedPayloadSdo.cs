/*
 * Plain data holder for a challenge rank change: the challenge, SourceUsrId and CopId, the rank
 * before and after, points, event date and access-restriction flag.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class ChallengeRankUpdatedPayloadSdo
    {
        public Guid ChallengeId { get; set; }
        public Guid SourceUsrId { get; set; }
        public Guid CopId { get; set; }
        /// <summary>
        /// OldRank and NewRank are independent ints; nothing here checks their order or sign.
        /// </summary>
        public int OldRank { get; set; }
        public int NewRank { get; set; }
        public int Points { get; set; }
        public DateTime EventDate { get; set; }
        public bool HasAccessRestriction { get; set; }
    }
}
