/*
 * Response that adds the user's timezone string.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.User
{
	public class GetUserTimezoneResponse : ControllerResponsePcl
	{
		public string Timezone { get; set; }
	}
}
