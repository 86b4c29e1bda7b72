/*
 * Response returning the media and its URL after a thumbnail update, on top of the shared
 * controller fields.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Media.MediaAccess;
using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class UpdateVideoMediaThumbnailResponse : ControllerResponsePcl
    {
        public String MediaUrl { get; set; }

        public MediaSdo Media { get; set; }
    }
}
