/*
 * Describes a submitted media file: its identity, file names and size, upload location, image
 * dimensions and rotation, metadata, style and processing flags.
 */
using Eltaria.DataObject.Media;
using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Media
{
    public class SubmittedMediaAttributes
    {
        public Int32 Width { get; set; }

        public Int32 Height { get; set; }

        /// <summary>
        /// Width, height and rotation are plain integers, and no unit or range is enforced here.
        /// </summary>
        public Int32 ImageRotationAngle { get; set; }
    }

    public class SubmittedMediaDescription
    {
        public Guid MediaId { get; set; }

        public String OriginalFileName { get; set; }

        public String TechnicalFileName { get; set; }

        public Int64 FileSize { get; set; }

        public MediaUploadInfos UploadInfos { get; set; }

        public SubmittedMediaAttributes Attributes { get; set; }

        /// <summary>
        /// Null unless assigned, because no initializer or constructor creates it.
        /// </summary>
        public Dictionary<String, String> Metadata { get; set; }

        /// <summary>
        /// If flag not available (either video, audio, image, ...)
        /// </summary>
        public MediaStyleSdo? Type { get; set; }

        public Boolean IsShareable { get; set; }

        public Boolean ShouldConvertAudioToMP3 { get; set; }
    }
}
