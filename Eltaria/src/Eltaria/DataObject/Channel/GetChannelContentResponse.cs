/*
 * Extends ControllerResponsePcl with an array of wrapped content tiles and a continuation token
 * string.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Content.Tiles.WrappedTiles;

namespace Eltaria.DataObject.Channel
{
    public class GetChannelContentResponse : ControllerResponsePcl
    {
        public WrappedContentTileSdo[] Tiles { get; set; }
        public string ContinuationToken { get; set; }
    }
}
