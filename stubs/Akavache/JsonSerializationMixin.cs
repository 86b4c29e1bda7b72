// Stand-in for Akavache's object extensions of IBlobCache: objects are stored as their JSON
// (Newtonsoft.Json) and read back as the type asked for.
using System.Reactive;
using System.Reactive.Linq;
using Newtonsoft.Json;

namespace Akavache
{
    public static class JsonSerializationMixin
    {
        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, DateTimeOffset? absoluteExpiration = null)
        {
            string json;
            try
            {
                json = JsonConvert.SerializeObject(value, Settings());
            }
            catch (Exception ex)
            {
                return Observable.Throw<Unit>(ex);
            }

            return blobCache.Insert(key, json, absoluteExpiration);
        }

        /// <summary>
        /// Stores the object until the given time from now has passed.
        /// </summary>
        public static IObservable<Unit> InsertObject<T>(this IBlobCache blobCache, string key, T value, TimeSpan expiration)
        {
            return blobCache.InsertObject(key, value, DateTimeOffset.Now + expiration);
        }

        public static IObservable<T> GetObject<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.Get(key).Select(json => JsonConvert.DeserializeObject<T>(json, Settings()));
        }

        public static IObservable<DateTimeOffset?> GetObjectCreatedAt<T>(this IBlobCache blobCache, string key)
        {
            return blobCache.GetCreatedAt(key);
        }

        private static JsonSerializerSettings Settings()
        {
            return new JsonSerializerSettings
            {
                DateTimeZoneHandling = BlobCache.ForcedDateTimeKind switch
                {
                    DateTimeKind.Utc => DateTimeZoneHandling.Utc,
                    DateTimeKind.Local => DateTimeZoneHandling.Local,
                    DateTimeKind.Unspecified => DateTimeZoneHandling.Unspecified,
                    _ => DateTimeZoneHandling.RoundtripKind
                }
            };
        }
    }
}
