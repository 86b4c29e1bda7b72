/*
 * Response wrapper exposing a social account cache fill info object as Logs, which stays null
 * until a caller assigns it.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SocialAccount.List;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialAccount
{
	public class GetSocialAccountLogsResponse : ControllerResponsePcl
	{
		public SocialAccountCacheFillInfoSdo Logs { get; set; }
	}
}
