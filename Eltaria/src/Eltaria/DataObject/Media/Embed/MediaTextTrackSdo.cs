/*
 * Describes one text track of a media item: an active flag, type, language and label, its URLs,
 * and the owning media id.
 */
using System;

namespace Eltaria.DataObject.Media.Embed
{
    public class MediaTextTrackSdo
    {
        public bool IsActive { get; set; }
        public string Type { get; set; }
        public string Lang { get; set; }
        public string Label { get; set; }
        public string Url { get; set; }
        public string DownloadUrl { get; set; }
        public string NormedByPhraseUrl { get; set; }
        public Guid MediaId { get; set; }
    }
}
