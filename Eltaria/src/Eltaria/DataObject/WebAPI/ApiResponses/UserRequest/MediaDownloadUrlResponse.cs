/*
 * Response carrying one download URL string, null until assigned, with an explicit parameterless
 * constructor and no other logic.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserRequest
{
    public class MediaDownloadUrlResponse : ControllerResponsePcl
    {
        public string DownloadUrl { get; set; }

        public MediaDownloadUrlResponse()
        {
        }
    }
}
