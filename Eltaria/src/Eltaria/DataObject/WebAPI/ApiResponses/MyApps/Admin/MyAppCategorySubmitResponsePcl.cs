/*
 * Response with no fields of its own. Its three constructors forward straight to the matching base
 * overloads.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MyApps.Admin;

public class MyAppCategorySubmitResponsePcl : ControllerResponsePcl
{
	public MyAppCategorySubmitResponsePcl()
		: base() { }

	public MyAppCategorySubmitResponsePcl(bool s)
		: base(s) { }

	public MyAppCategorySubmitResponsePcl(bool s, string m)
		: base(s, m) { }
}
