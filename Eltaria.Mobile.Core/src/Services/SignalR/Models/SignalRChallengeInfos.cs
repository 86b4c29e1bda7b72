/*
 * Carries one challenge id, set by the public constructor. The setter is private, so other code
 * cannot change it afterwards.
 */
using System;

namespace Eltaria.Mobile.Core.Services.SignalR.Models
{
    public class SignalRChallengeInfos
    {
        private SignalRChallengeInfos()
        { }

        public SignalRChallengeInfos(Guid challengeId)
        {
            ChallengeId = challengeId;
        }

        public Guid ChallengeId { get; private set; }
    }
}
