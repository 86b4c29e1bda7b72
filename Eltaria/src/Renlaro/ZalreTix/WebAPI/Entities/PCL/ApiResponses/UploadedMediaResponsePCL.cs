/*
 * Returns the URL and the Guid identifier of a media item after it has been uploaded.
 */
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses
{
    public class UploadedMediaResponsePCL : ControllerResponsePcl
    {
        public string MediaUrl { get; set; }

        public Guid MediaId { get; set; }
    }
}
