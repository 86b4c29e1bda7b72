/*
 * Response wrapper exposing one tenant configuration object as Configuration, which stays null
 * until a caller assigns it.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Tenant;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Tenant
{
	public class TenantConfigurationResponsePcl : ControllerResponsePcl
	{
		public TenantConfigurationSdo Configuration { get; set; }
	}
}
