/*
 * Plain settable data holder for a challenge-begun push payload: the challenge and CopId it
 * concerns, its name, event date and access-restriction flag.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class ChallengeBegunPayloadSdo
    {
        public Guid ChallengeId { get; set; }
        public Guid CopId { get; set; }
        public string ChallengeName { get; set; }
        public DateTime EventDate { get; set; }
        public bool HasAccessRestriction { get; set; }
    }
}
