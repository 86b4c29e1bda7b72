/*
 * Wraps a content tile with a type discriminator and is serialized through
 * WrappedContentTileItemConverter. Tile is set only by the constructor; WallContentTileSdo
 * overrides TileType with a fixed value.
 */
namespace Eltaria.DataObject.Content.Tiles.WrappedTiles
{
    using Newtonsoft.Json;
    using Eltaria.DataObject.JsonConverters.ContentTile;

    [JsonConverter(typeof(WrappedContentTileItemConverter))]
    public class WrappedContentTileSdo
    {
        public ContentTileSdo Tile { get; }

        public virtual WrappedContentTileDiscriminatorSdo TileType { get; set; }

        public WrappedContentTileSdo(ContentTileSdo tile)
        {
            this.Tile = tile;
        }
    }
}
