/*
 * Content of a publishing post: chained medias, video and audio flags, title, text, image and a
 * multishare url. It has no logic, and every property starts at its CLR default.
 */
using Eltaria.DataObject.Media.MediaAccess;
using Eltaria.DataObject.Social.Wall.Tile;

namespace Eltaria.DataObject.SocialMediaPublishing
{
    public class SmpPostDataSdo
    {
        public ChainedMediaAccessListSdo ChainedMedias { get; set; }
        public bool IsVideo { get; set; }
        public bool IsAudio { get; set; }
        public string Title { get; set; }
        public string Text { get; set; }
        public string Image { get; set; }
        public string MultishareUrl { get; set; }

        public SmpPostDataSdo()
        {
        }
    }
}
