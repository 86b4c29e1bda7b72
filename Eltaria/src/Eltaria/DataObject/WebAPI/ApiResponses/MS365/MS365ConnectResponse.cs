/*
 * Response carrying a Content string and its ContentType, on top of the fields it inherits from
 * ControllerResponsePcl.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.MS365
{
    public class MS365ConnectResponse : ControllerResponsePcl
    {
        public string Content { get; set; }
        public string ContentType { get; set; }
    }
}
