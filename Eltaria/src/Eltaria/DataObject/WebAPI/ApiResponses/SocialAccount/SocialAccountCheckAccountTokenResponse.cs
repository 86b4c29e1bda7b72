/*
 * Response carrying the result object of an account token check together with a permissions
 * string; both stay null until assigned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialAccount
{
	public class SocialAccountCheckAccountTokenResponse: ControllerResponsePcl
	{
		public Eltaria.DataObject.SocialAccount.SocialAccountCheckAccountTokenResultSdo Result { get; set; }

		public String Permissions { get; set; }
	}
}
