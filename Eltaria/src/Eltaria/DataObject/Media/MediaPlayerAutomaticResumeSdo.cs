/*
 * Pairs a language code with a content string; lists of these appear as AutomaticResumes on
 * MediaPlayerSdo.
 */
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Medias;

namespace Eltaria.DataObject.Media
{
    public class MediaPlayerAutomaticResumeSdo {
        public string LangCode { get; set; }
        public string Content { get; set; }
    }
}
