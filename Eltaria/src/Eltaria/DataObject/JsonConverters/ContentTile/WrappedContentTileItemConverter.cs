/*
 * Deserializes a wrapper tile in two passes. "TileType" chooses the wall, calendar UGC or calendar
 * scheduled-share wrapper. The nested "Tile" object is then deserialized separately as a
 * ContentTileSdo and handed to the wrapper's constructor. A missing or unknown TileType gives
 * null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.Content.Tiles;
using Eltaria.DataObject.Content.Tiles.WrappedTiles;
using Eltaria.DataObject.PostScheduled;
using Eltaria.DataObject.User.Ugc;

namespace Eltaria.DataObject.JsonConverters.ContentTile
{
    public class WrappedContentTileItemConverter : JsonCreationConverter<WrappedContentTileSdo>
    {
        protected override WrappedContentTileSdo Create(System.Type objectType,
            JObject jObject)
        {
            var type = jObject.Value<string>("TileType");
            if (string.IsNullOrEmpty(type))
            {
                return null;
            }

            if (!System.Enum.TryParse(type, out WrappedContentTileDiscriminatorSdo discriminator))
            {
                return null;
            }

            switch (discriminator)
            {
                case WrappedContentTileDiscriminatorSdo.WallContentTile:
                    // These three wrappers require a Tile object. It is turned back into JSON text
                    // and parsed again by JsonConvert, independently of the serializer reading the
                    // outer object.
                    return new WallContentTileSdo(JsonConvert.DeserializeObject<ContentTileSdo>(
                        jObject.Value<JObject>("Tile").ToString()));
                case WrappedContentTileDiscriminatorSdo.CalendarUgc:
                    return new CalendarUgcContentTileSdo(JsonConvert.DeserializeObject<ContentTileSdo>(
                        jObject.Value<JObject>("Tile").ToString()));
                case WrappedContentTileDiscriminatorSdo.CalendarScheduledShare:
                    return new CalendarPostSchedulingContentTileSdo(JsonConvert.DeserializeObject<ContentTileSdo>(
                        jObject.Value<JObject>("Tile").ToString()));
                default:
                    return null;
            }
        }
    }
}
