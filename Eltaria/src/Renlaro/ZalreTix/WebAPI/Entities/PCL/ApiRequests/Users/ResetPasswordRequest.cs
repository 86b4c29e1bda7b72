/*
 * Carries an email address and a culture for a password reset request.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users
{
	public class ResetPasswordRequest
	{
		public string Email { get; set; }
		public string Culture { get; set; }
	}
}
