/*
 * Response for setting a timezone that adds nothing to the shared response.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.User
{
	public class SetUserTimezoneResponse : ControllerResponsePcl
	{
	}
}
