/*
 * Paging input for a user list, page 1 of 10 by default.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Challenge
{
    public class ChallengeParticipatingUsersRequest
    {
        public int Page { get; set; } = 1;
        public int Count { get; set; } = 10;
    }
}
