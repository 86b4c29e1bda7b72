/*
 * Abstract base for every share block, holding an Id, serialized as its enum name, and a Position
 * that subclasses set.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Eltaria.DataObject.Share
{
    public abstract class Bloc
    {
        [JsonConverter(typeof(StringEnumConverter))]
        public virtual BlocId Id { get; protected set; }

        public virtual int Position{ get; protected set; }
    }
}
