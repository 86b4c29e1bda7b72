using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Eltaria.DataObject.JsonConverters
{
    /// <summary>
    /// Reads a polymorphic object: the subclass picks the concrete type from the JSON object in
    /// Create, then the serializer fills it from the same JSON. When Create gives null, the value read
    /// is null. Writing is left to the serializer's default.
    /// </summary>
    public abstract class JsonCreationConverter<T> : JsonConverter
    {
        protected abstract T Create(Type objectType, JObject jObject);

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        public override bool CanWrite => false;

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
                return null;

            var jObject = JObject.Load(reader);
            var target = Create(objectType, jObject);
            if (target == null)
                return null;

            using (var objectReader = jObject.CreateReader())
            {
                objectReader.Culture = reader.Culture;
                objectReader.DateParseHandling = reader.DateParseHandling;
                objectReader.DateTimeZoneHandling = reader.DateTimeZoneHandling;
                objectReader.FloatParseHandling = reader.FloatParseHandling;
                serializer.Populate(objectReader, target);
            }

            return target;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException("JsonCreationConverter only reads; writing uses the default serialization.");
        }
    }
}
