/*
 * Response listing company page objects. The constructor passes true to the base, and the list
 * stays null until assigned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.UserMyAccounts;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserMyAccounts
{
	public class MyCompanyPagesResponse : ControllerResponsePcl
	{
		public MyCompanyPagesResponse() : base(true)
		{

		}
		public List<UserMyAccountsCompanyPageSdo> CompanyPages { get; set; }
	}
}
