using System;
using Newtonsoft.Json;

namespace Eltaria.DataObject.Common.PatchRequest
{
    /// <summary>
    /// Writes a PatchPath as its text and reads it back from a string.
    /// </summary>
    public class PatchPathJsonConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => objectType == typeof(PatchPath);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            return reader.TokenType == JsonToken.Null ? null : new PatchPath(reader.Value?.ToString());
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(value?.ToString());
        }
    }
}
