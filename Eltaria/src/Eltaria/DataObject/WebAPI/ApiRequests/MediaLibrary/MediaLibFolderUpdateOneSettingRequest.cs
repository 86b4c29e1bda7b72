/*
 * Pairs a folder setting name with its raw string Value and offers typed readers for that value.
 */
using System;
using Newtonsoft.Json;
using Eltaria.DataObject.MediaLibrary;

namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    public class MediaLibFolderUpdateOneSettingRequest
    {
        public MediaLibFolderSettingSdo Name { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Returns null rather than Guid.Empty when Value does not parse.
        /// </summary>
        public Guid? AsGuid()
            => Guid.TryParse(Value, out var guidResult) ? guidResult : (Guid?)null;

        public bool AsBool()
            => bool.TryParse(Value, out var boolResult) ? boolResult : false;

        /// <summary>
        /// Ignores case, but throws on a null or unknown Value, unlike the Guid and bool readers.
        /// </summary>
        public T AsEnum<T>()
            => (T)Enum.Parse(typeof(T), Value, true);

        public T AsJson<T>()
            => JsonConvert.DeserializeObject<T>(Value);
    }
}
