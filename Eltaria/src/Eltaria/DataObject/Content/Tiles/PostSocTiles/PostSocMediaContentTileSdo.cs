/*
 * Adds video and audio flags and details to the image tile; its single constructor passes no
 * subtype, so the base receives only type and post type.
 */
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Content.Tiles.PostSocTiles
{
    public abstract class PostSocMediaContentTileSdo : PostSocImageContentTileSdo, IMediaContentTileSdo
    {
        public PostSocMediaContentTileSdo(ContentTypeDiscriminatorSdo type, PostSocTypeSdo postSocType) : base(type, postSocType) { }
        public bool HasVideo { get; set; }
        public bool HasAudio { get; set;}
        public VideoInfos VideoInfos { get; set; }
        public AudioInfos AudioInfos { get; set; }
    }
}
