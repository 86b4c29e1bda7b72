/*
 * Describes one picked file for upload: its name, path, media kind, extension, size, MIME type,
 * file id and optional audio details.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Enums;
using Newtonsoft.Json;
using Eltaria.Mobile.Common.Models.Upload;
using Eltaria.Mobile.Core.CrossPlugins.Image;

namespace Eltaria.Mobile.Core.CrossPlugins.Files
{
    public class FileInfos
    {
        public string Filename { get; set; }

        public string Path { get; set; }

        /// <summary>
        /// Left out of JSON, so a serialized copy keeps only the descriptive fields.
        /// UploadFileAsync passes this object to GetStream to obtain the upload stream.
        /// </summary>
        [JsonIgnore]
        public object DataStream { get; set; }

        public MediaCenterType MediaType { get; set; }

        public string Extension { get; set; }

        public long Size { get; set; }

        public string MimeType { get; set; }

        public string FileId { get; set; }

        public string AudioDuration { get; set; }
        
        public List<float> AudioSoundWaves { get; set; }
        
        public bool ShouldConvertAudioToMP3 { get; set; }
    }
}
