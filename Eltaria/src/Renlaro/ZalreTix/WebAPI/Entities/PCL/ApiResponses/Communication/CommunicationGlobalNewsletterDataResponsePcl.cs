/*
 * Wraps the summed newsletter statistics, which may be null, in the shared controller response.
 */
using Eltaria.DataObject.Communication.Stats;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Communication
{
    public class CommunicationGlobalNewsletterDataResponsePcl : ControllerResponsePcl
    {
        public CommunicationGlobalNewsletterDataResponsePcl() { }
        public SumNewsletterResultSdo? GlobalStats { get; set; }
    }
}
