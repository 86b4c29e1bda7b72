/*
 * Records that the user in UsrId joined a challenge, with the challenge name, its CopId and the
 * engaging date.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class UserJoinedChallengePayloadSdo
    {
        public Guid ChallengeId { get; set; }
        public Guid CopId { get; set; }
        public Guid UsrId { get; set; }
        public DateTime EngagingDate { get; set; }
        public string ChallengeName { get; set; }
    }
}
