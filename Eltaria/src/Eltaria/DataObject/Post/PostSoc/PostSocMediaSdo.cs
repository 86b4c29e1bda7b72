/*
 * Media attached to a post, with an optional file name, an optional total size and a data URL.
 */
using System;

namespace Eltaria.DataObject.Post.PostSoc
{
    public class PostSocMediaSdo
    {
        public Guid Id { get; set; }
        public Guid PotId { get; set; }

        public string OptionalFilename { get; set; }
        public int? TotalFileSize { get; set; }
        public string DataUrl { get; set; }
    }
}
