using System;
using Eltaria.DataObject.Media;

namespace Eltaria.DataObject.Post.PostSoc
{
    /// <summary>
    /// File Object representing Audio PostSoc
    /// </summary>
    public class AudioFileSdo
    {
        /// <summary>
        /// Get or set Url to the media file
        /// </summary>
        public string Url { get; set; }

        /// <summary>
        /// Get or set Audio file type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Get or set Audio file duration
        /// </summary>
        public TimeSpan? Duration { get; set; }
    }
}
