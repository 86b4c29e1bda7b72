/*
 * Response wrapper carrying a refreshed social account object, named by its full namespace path,
 * which stays null until a caller assigns it.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialAccount
{
	public class RefreshSocialItemResponse : ControllerResponsePcl
	{
		public Eltaria.DataObject.SocialAccount.SocialAccountRefreshedSdo SocialAccount { get; set; }
	}
}
