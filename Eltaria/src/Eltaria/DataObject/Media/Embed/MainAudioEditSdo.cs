/*
 * Carries the edit state of a main audio: the chosen media id, its thumbnail source, removal and
 * thumbnail-change flags, and a processing error note.
 */
namespace Eltaria.DataObject.Media.Embed
{
    using System;

    public class MainAudioEditSdo
    {
        public MainAudioEditSdo()
        {
        }

        public Guid? MainAudioMediaId { get; set; }

        public string MainAudioThumbSrc { get; set; } = string.Empty;

        public bool IsMainAudioRemoved { get; set; }

        public bool IsMainAudioThumbSrcChanged { get; set; }

        public string ProcessingErrorNote { get; set; }
    }
}
