/*
 * Response built with true passed to the base, carrying the LeftConnectedAccount boolean, which is
 * false until set.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserMyAccounts
{
	public class RemoveExternalLoginResponse : ControllerResponsePcl
	{
		public RemoveExternalLoginResponse() : base(true)
		{

		}
		public bool LeftConnectedAccount { get; set; }
	}
}
