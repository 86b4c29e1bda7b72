/*
 * Carries a single bearer string for the push-post update.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Yammer
{
    public class YammerUpdatePushPostBearerRequestPcl
    {
        public string Bearer { get; set; }
    }
}
