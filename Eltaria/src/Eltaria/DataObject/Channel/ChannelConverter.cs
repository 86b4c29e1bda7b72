/*
 * Chooses which concrete ChannelSdo to build from a JSON object's Type string. Colored gives
 * ColoredChannelSdo and every other value gives PicturedChannelSdo.
 */
using System;
using Newtonsoft.Json.Linq;
using Eltaria.DataObject.JsonConverters;

namespace Eltaria.DataObject.Channel
{
    public class ChannelConverter : JsonCreationConverter<ChannelSdo>
    {
        protected override ChannelSdo Create(Type objectType, JObject jObject)
        {
            // A missing or unparsable Type makes TryParse fail, which leaves type at the enum's
            // default value.
            Enum.TryParse(jObject.Value<string>("Type"), out ChannelTypeSdo type);

            if (type == ChannelTypeSdo.Colored)
            {
                return new ColoredChannelSdo();
            }

            return new PicturedChannelSdo();
        }
    }
}
