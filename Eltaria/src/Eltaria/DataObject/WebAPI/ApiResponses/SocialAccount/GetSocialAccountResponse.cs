/*
 * Response wrapper carrying one detailed social account object, null until assigned, on top of the
 * shared controller response base.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.SocialAccount;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialAccount
{
	public class GetSocialAccountResponse : ControllerResponsePcl
	{
		public SocialAccountDetailedSdo SocialAccount { get; set; }
	}
}
