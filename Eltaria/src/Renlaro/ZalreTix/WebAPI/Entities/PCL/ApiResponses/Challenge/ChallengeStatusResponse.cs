/*
 * Returns whether the user has access, plus their rank object in the challenge.
 */
using Eltaria.DataObject.Challenges;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Challenge
{
    public class ChallengeStatusResponse : ControllerResponsePcl
    {
        public bool HasAccess { get; set; }
        public ChallengeUserRankSdo Rank { get; set; }
    }
}
