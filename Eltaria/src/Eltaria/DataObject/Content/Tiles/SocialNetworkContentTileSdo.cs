using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Content.Tiles
{
    /// <summary>
    /// Tile for content from a social network, fixed to the SocialNetworkContent type. It
    /// implements the media and image tile interfaces through its image list, image count, dominant
    /// color, video and audio fields. ReShare holds an embedded shared post.
    /// </summary>
    public class SocialNetworkContentTileSdo : ContentTileSdo, IMediaContentTileSdo, IImageContentTileSdo
    {
        public SocialNetworkContentTileSdo() : base(ContentTypeDiscriminatorSdo.SocialNetworkContent)
        {
        }

        public string[] Images { get; set; }
        public int TotalImagesCount { get; set; }
        public string ImageDominantColor { get; set; }

        public bool IsPdfPostThumbnails { get; set; }

        public bool HasVideo { get; set; }
        public VideoInfos VideoInfos { get; set; }

        public bool HasAudio { get; set; }
        public AudioInfos AudioInfos { get; set; }


        /// <summary>
        /// share of instagram (2 images)
        /// </summary>
        public ReShareSdo ReShare { get; set; }
    }
}
