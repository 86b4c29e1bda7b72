/*
 * Carries the best newsletter statistic by clicks and the best by opens; either may be null.
 */
using Eltaria.DataObject.Communication.Stats;
using Eltaria.DataObject.Newsletter;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Communication
{
    public class CommunicationBestNewsletterResponsePcl : ControllerResponsePcl
    {
        public CommunicationBestNewsletterResponsePcl() { }
        public BestNewsletterStatSdo? BestClic { get; set; }
        public BestNewsletterStatSdo? BestOpen { get; set; }
    }
}
