/*
 * Video descriptor that holds only how the video is embedded.
 */
namespace Eltaria.DataObject.Content.Tiles
{
    public class VideoInfos
    {
        public VideoEmbedMethod EmbedMethod { get; set; }
    }
}
