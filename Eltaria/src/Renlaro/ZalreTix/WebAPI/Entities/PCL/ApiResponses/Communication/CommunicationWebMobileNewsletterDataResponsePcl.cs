/*
 * Wraps web-versus-mobile newsletter results, which may be null, in the shared controller
 * response.
 */
using Eltaria.DataObject.Communication.Stats;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Communication
{
    public class CommunicationWebMobileNewsletterDataResponsePcl : ControllerResponsePcl
    {
        public CommunicationWebMobileNewsletterDataResponsePcl() { }

        public WebMobileResultSdo? WebMobileData { get; set; }
    }
}
