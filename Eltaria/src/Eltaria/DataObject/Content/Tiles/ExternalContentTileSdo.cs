/*
 * Media tile whose constructor fixes the content type to AdminExternalContent and the post type to
 * edito.
 */
using Eltaria.DataObject.Content.Tiles.PostSocTiles;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Content.Tiles
{
    public class ExternalContentTileSdo : PostSocMediaContentTileSdo
    {
        public ExternalContentTileSdo() : base(ContentTypeDiscriminatorSdo.AdminExternalContent, PostSocTypeSdo.edito)
        { }
    }
}
