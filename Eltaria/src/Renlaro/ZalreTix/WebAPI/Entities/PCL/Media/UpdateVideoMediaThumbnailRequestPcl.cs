using System;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class UpdateVideoMediaThumbnailRequestPcl
    {
        public Guid MediaId { get; set; }

        /// <summary>
        /// Binary frame from video connector
        /// Encoded in Base64
        /// </summary>
        public String ImageDataB64 { get; set; }
    }
}
