/*
 * Response type with no members of its own; each constructor forwards to the matching base
 * constructor.
 */
using Newtonsoft.Json;


namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.MyApps.Admin
{
	public class MyAppSubmitResponsePcl : ControllerResponsePcl
	{
		public MyAppSubmitResponsePcl() { }
		public MyAppSubmitResponsePcl(bool s) : base(s) { }
		public MyAppSubmitResponsePcl(bool s, string m) : base(s, m) { }
	}
}
