/*
 * Returns one challenge detail object on top of the base response.
 */
using Eltaria.DataObject.Challenges;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Challenge
{
    public class GetChallengeDetailResponse : ControllerResponsePcl
    {
        public ChallengeDetailSdo Challenge { get; set; }
    }
}
