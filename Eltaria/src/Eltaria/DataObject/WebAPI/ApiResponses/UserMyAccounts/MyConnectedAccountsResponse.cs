/*
 * Response carrying two separate lists, connected accounts and connectable accounts. The
 * constructor passes true to the base, and both lists stay null until assigned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.UserMyAccounts;
using Eltaria.DataObject.User.Web.Profile;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserMyAccounts
{
	public class MyConnectedAccountsResponse : ControllerResponsePcl
	{
		public MyConnectedAccountsResponse() : base(true)
		{

		}

		public List<UserMyAccountsConnectedAccountSdo> ConnectedAccounts { get; set; }

		public List<UserMyAccountsConnectableAccountSdo> ConnectableAccounts { get; set; }
	}
}
