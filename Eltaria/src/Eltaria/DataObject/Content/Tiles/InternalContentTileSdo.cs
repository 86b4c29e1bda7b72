/*
 * Media tile whose constructor fixes the content type to InternalNews and the post type to news.
 */
using Eltaria.DataObject.Content.Tiles.PostSocTiles;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.Content.Tiles
{
    public class InternalContentTileSdo : PostSocMediaContentTileSdo
    {
        public InternalContentTileSdo() : base(ContentTypeDiscriminatorSdo.InternalNews, PostSocTypeSdo.news)
        { }
    }
}
