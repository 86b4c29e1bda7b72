/*
 * Extends the controller response base type with a single wrapped content tile.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Content.Tiles.WrappedTiles;

namespace Eltaria.DataObject.Post
{
    public class GetTileResponse : ControllerResponsePcl
    {
        public WrappedContentTileSdo Tile { get; set; }
    }
}
