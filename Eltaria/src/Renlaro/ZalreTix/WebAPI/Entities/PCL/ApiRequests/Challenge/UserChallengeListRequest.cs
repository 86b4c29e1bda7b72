/*
 * Paging input whose defaults ask for page 1 with 4 items.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Challenge
{
    public class UserChallengeListRequest
    {
        public int Page { get; set; } = 1;
        public int Count { get; set; } = 4;
    }
}
