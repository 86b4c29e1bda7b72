/*
 * Reset input: a key plus the new password entered twice.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Users
{
	public class ForgottenPasswordRequest 
	{
		public string Key { get; set; }
		public string Password { get; set; }
		public string PasswordConfirm { get; set; }
	}
}
