/*
 * Returns the current challenge on its own and the incoming challenges as a separate sequence.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Challenges;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Challenge
{
    public class ListChallengesResponse : ControllerResponsePcl
    {
        public ChallengeSdo CurrentChallenge { get; set; }

        public IEnumerable<ChallengeSdo> IncomingChallenges { get; set; }
    }
}
