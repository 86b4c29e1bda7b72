/*
 * Tells a mobile client whether an update exists and whether it is forced.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.MobileApp
{
    public class MobileAppUpdateVersionResponse : ControllerResponsePcl
    {
        public bool UpdateAvailable { get; set; }
        public bool ForceUpdate { get; set; }
    }
}
