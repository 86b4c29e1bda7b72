/*
 * Media tile whose constructor fixes the content type to ContentForSharing and the post type to
 * content. It adds PDF preview information.
 */
using Eltaria.DataObject.Content.Tiles.PostSocTiles;
using Eltaria.DataObject.Content.Tiles.WrappedTiles.Document;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Content.Tiles
{
    public class ForSharingContentTileSdo : PostSocMediaContentTileSdo
    {
        public ForSharingContentTileSdo() : base(ContentTypeDiscriminatorSdo.ContentForSharing, PostSocTypeSdo.content)
        { }
        public WallTilePreviewPdfInfosSdo PreviewPdfInfos { get; set; }
    }
}
