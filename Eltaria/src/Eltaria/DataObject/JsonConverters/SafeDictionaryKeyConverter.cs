using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Eltaria.DataObject.JsonConverters
{
    /// <summary>
    /// Reads a JSON object into a dictionary keyed by an enum. A key that names no value of the enum
    /// (by name, case ignored, or by number) is skipped instead of failing the whole read. Writing is
    /// left to the serializer's default.
    /// </summary>
    public class SafeDictionaryKeyConverter<TKey, TValue> : JsonConverter where TKey : struct, Enum
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType.IsAssignableFrom(typeof(Dictionary<TKey, TValue>));
        }

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            var result = new Dictionary<TKey, TValue>();
            var jObject = JObject.Load(reader);
            foreach (var property in jObject.Properties())
            {
                if (!Enum.TryParse(property.Name, true, out TKey key) || !Enum.IsDefined(typeof(TKey), key))
                    continue;

                result[key] = property.Value.Type == JTokenType.Null
                    ? default
                    : property.Value.ToObject<TValue>(serializer);
            }

            return result;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException("SafeDictionaryKeyConverter only reads; writing uses the default serialization.");
        }
    }
}
