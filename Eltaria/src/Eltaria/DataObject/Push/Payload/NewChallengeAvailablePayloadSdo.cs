/*
 * Announces a challenge with its id, CopId, name, event and start dates, and an access restriction
 * flag.
 */
using System;

namespace Eltaria.DataObject.Push.Payload
{
    public class NewChallengeAvailablePayloadSdo
    {
        public Guid ChallengeId { get; set; }
        public Guid CopId { get; set; }
        public string ChallengeName { get; set; }
        public DateTime EventDate { get; set; }
        public DateTime StartDate { get; set; }
        public bool HasAccessRestriction { get; set; }
    }
}
