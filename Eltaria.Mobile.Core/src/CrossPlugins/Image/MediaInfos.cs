/*
 * Describes one chosen media item for upload, including its dimensions and duration.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Models.Upload;

namespace Eltaria.Mobile.Core.CrossPlugins.Image
{
    public class MediaInfos
    {
        public string Filename { get; set; }

        /// <summary>
        /// Left out of JSON. UploadMediaFromBackgroundAsync uses it as the file name when Path is
        /// empty and this holds a string.
        /// </summary>
        [JsonIgnore]
        public object OpenableData { get; set; }

        public string Path { get; set; }

        public MediaCenterType MediaType { get; set; }

        public string Extension { get; set; }

        public long Size { get; set; }

        public long Duration { get; set; }

        public string MimeType { get; set; }

        public long Width { get; set; }

        public long Height { get; set; }
    }
}
