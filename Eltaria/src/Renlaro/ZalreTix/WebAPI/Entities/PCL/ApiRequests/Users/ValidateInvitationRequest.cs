/*
 * Carries the invitation key string that is to be validated.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users
{
    public class ValidateInvitationRequest
    {
        public string InvitationKey { get; set; }
    }
}
