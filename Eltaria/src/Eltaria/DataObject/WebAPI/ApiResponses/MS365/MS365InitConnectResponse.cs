/*
 * Response for starting an MS365 connection, carrying a Url and a CallbackUrl on top of
 * ControllerResponsePcl's inherited fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MS365
{
    public class MS365InitConnectResponse : ControllerResponsePcl
    {
        public string Url { get; set; }
        public string CallbackUrl { get; set; }
    }
}
