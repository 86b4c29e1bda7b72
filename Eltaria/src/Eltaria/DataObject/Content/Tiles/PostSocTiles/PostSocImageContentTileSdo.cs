/*
 * Abstract base for post tiles that show images, adding image data to the post tile; both
 * constructors only forward the content type, post type and optional subtype to the base.
 */
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Content.Tiles.PostSocTiles
{
    public abstract class PostSocImageContentTileSdo : PostSocContentTileSdo, IImageContentTileSdo
    {
        public PostSocImageContentTileSdo(ContentTypeDiscriminatorSdo type, PostSocTypeSdo postSocType) : base(type, postSocType) { }
        public PostSocImageContentTileSdo(ContentTypeDiscriminatorSdo type, PostSocTypeSdo postSocType, PostSocSubtypeSdo? postSocSubType) : base(type, postSocType, postSocSubType) { }
        public string[] Images { get; set; }
        /// <summary>
        /// Set independently of Images; nothing here keeps it equal to the array length.
        /// </summary>
        public int TotalImagesCount { get; set; }
        public string ImageDominantColor { get; set; }
        public bool IsPdfPostThumbnails { get; set; }
    }
}
