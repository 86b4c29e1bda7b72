/*
 * Carries the edit state of a main video: the chosen media id, its thumbnail source, removal and
 * thumbnail-change flags, and a processing error note.
 */
namespace Eltaria.DataObject.Media.Embed
{
    using System;

    public class MainVideoEditSdo
    {
        public MainVideoEditSdo()
        {
        }

        public Guid? MainVideoMediaId { get; set; }

        public string MainVideoThumbSrc { get; set; } = string.Empty;

        public bool IsMainVideoRemoved { get; set; }

        public bool IsMainVideoThumbSrcChanged { get; set; }

        public string ProcessingErrorNote { get; set; }
    }
}
