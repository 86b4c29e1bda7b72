/*
 * Response carrying the required retry timeout as an int, which is zero unless a caller sets it.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserProfile
{
	public class SendPhoneValidationResponse : ControllerResponsePcl
	{
		/// <summary>
		/// in seconds
		/// </summary>
		public int RetryTimeoutRequired { get; set; }
	}
}
