/*
 * Wraps the summed newsletter statistics, which may be null, as a newsletter summary.
 */
using Eltaria.DataObject.Communication.Stats;
using Eltaria.DataObject.Newsletter;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Newsletter
{
    public class NewsletterSummaryResponsePcl : ControllerResponsePcl
    {
        public SumNewsletterResultSdo? Summary { get; set; }
    }
}
