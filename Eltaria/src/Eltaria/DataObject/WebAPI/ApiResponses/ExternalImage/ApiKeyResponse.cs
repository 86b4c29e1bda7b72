/*
 * Controller response returning a single key string.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.ExternalImage
{
    public class ApiKeyResponse: ControllerResponsePcl
    {
        public string Key { get; set; }
    }
}
