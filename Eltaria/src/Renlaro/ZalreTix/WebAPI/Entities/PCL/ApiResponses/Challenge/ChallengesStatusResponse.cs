/*
 * Splits challenges into in-progress and upcoming lists, both starting as empty lists rather than
 * null, plus a flag telling whether any challenges are available.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Challenges;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Challenge
{
    public class ChallengesStatusResponse : ControllerResponsePcl
    {
        public List<ChallengeUserRankSdo> InProgressChallengeList { get; set; } = new List<ChallengeUserRankSdo>();
        public List<ChallengeUserRankSdo> ComingChallengeList { get; set; } = new List<ChallengeUserRankSdo>();
        public bool HasAvailableChallenges { get; set; }
    }
}
