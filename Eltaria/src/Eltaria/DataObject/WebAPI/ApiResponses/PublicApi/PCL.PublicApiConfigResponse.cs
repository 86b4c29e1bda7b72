/*
 * Wraps an ApiConfigurationSdo in the shared controller response base type.
 */
using Eltaria.DataObject.PublicApi;


namespace Eltaria.DataObject.WebAPI.ApiResponses.PublicApi
{
    public class PublicApiConfigResponse : Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ControllerResponsePcl
    {
        public ApiConfigurationSdo Configuration { get; set; }
    }
}
