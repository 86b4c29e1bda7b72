/*
 * Returns a branded mobile app result together with a blob URL string.
 */
using Eltaria.DataObject.Mobile;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.MobileApp
{
    public class BrandedAppResponsePcl : ControllerResponsePcl
    {
        public MobileBrandedAppSdo Result { get; set; }
        public string BlobUrl { get; set; }
    }
}
