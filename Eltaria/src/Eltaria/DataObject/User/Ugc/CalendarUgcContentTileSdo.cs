using Eltaria.DataObject.Content.Tiles;
using Eltaria.DataObject.Content.Tiles.WrappedTiles;
using Eltaria.DataObject.Post;

namespace Eltaria.DataObject.User.Ugc
{
    /// <summary>
    /// A calendar tile that wraps the content tile of a user-generated content. TileType is fixed to
    /// CalendarUgc, so it serializes as that kind of tile.
    /// </summary>
    public class CalendarUgcContentTileSdo : WrappedContentTileSdo
    {
        public override WrappedContentTileDiscriminatorSdo TileType => WrappedContentTileDiscriminatorSdo.CalendarUgc;

        public CalendarUgcContentTileSdo(ContentTileSdo tile) : base(tile) { }

        /// <summary>
        /// Where the content stands (draft, waiting for moderation, published...).
        /// </summary>
        public PostSocStateSdo State { get; set; }
    }
}
