// Stand-in for Akavache's IBlobCache: a key-value store whose calls answer as observables.
using System.Reactive;

namespace Akavache
{
    public interface IBlobCache
    {
        /// <summary>
        /// Stores the JSON text of an object under the key, replacing what was there; a null
        /// expiration keeps it until it is invalidated.
        /// </summary>
        IObservable<Unit> Insert(string key, string json, DateTimeOffset? absoluteExpiration = null);

        /// <summary>
        /// The JSON text under the key; a missing or expired key fails with KeyNotFoundException.
        /// </summary>
        IObservable<string> Get(string key);

        /// <summary>
        /// When the key was stored, or null when it is missing or expired.
        /// </summary>
        IObservable<DateTimeOffset?> GetCreatedAt(string key);

        /// <summary>
        /// The keys that are stored and not expired.
        /// </summary>
        IObservable<IEnumerable<string>> GetAllKeys();

        IObservable<Unit> Invalidate(string key);

        IObservable<Unit> InvalidateAll();

        /// <summary>
        /// Drops every expired entry.
        /// </summary>
        IObservable<Unit> Vacuum();
    }
}
