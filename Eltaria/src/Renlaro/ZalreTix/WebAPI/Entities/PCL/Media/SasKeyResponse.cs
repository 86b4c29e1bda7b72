/*
 * Response wrapping upload details, including the SAS key, for a media upload.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class SasKeyResponse : ControllerResponsePcl
    {
        public MediaUploadInfos UploadInfos { get; set; }
    }
}
