/*
 * Response wrapping the upload details for a new media upload.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class NewUploadInfosResponse: ControllerResponsePcl
    {
        public MediaUploadInfos UploadInfos { get; set; }
    }
}
