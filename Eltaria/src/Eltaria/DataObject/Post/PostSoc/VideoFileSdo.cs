using System;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Post.PostSoc
{
    /// <summary>
    /// File Object representing Video PostSoc
    /// </summary>
    public class VideoFileSdo
    {
        /// <summary>
        /// Get or set Url to the media file
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Get or set Video file type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Get or set Video file duration
        /// </summary>
        public TimeSpan? Duration { get; set; }
    }
}
