/*
 * Extends ControllerResponsePcl with a single Nonce string.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.Mobile
{
    public class MobileIntegrityNonceResponse : ControllerResponsePcl
    {
        public string Nonce { get; set; }
    }
}
