/*
 * One media chapter: a start time, a thumbnail URL and labels keyed by string, with Labels created
 * empty so it is not null after construction.
 */
namespace Eltaria.DataObject.Media.Embed
{
    using System.Collections.Generic;

    public class MediaChapterSdo
    {
        public MediaChapterSdo()
        {
            this.Labels = new Dictionary<string, string>();
        }

        public double StartTime { get; set; }

        public Dictionary<string, string> Labels { get; set; }

        public string ThumbnailUrl { get; set; }
    }
}
