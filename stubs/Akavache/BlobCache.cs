// Stand-in for Akavache's BlobCache: the application's stores, kept as files in the folder
// ApplicationName names under the stand-ins' data folder (Stubs.StubData).
using System.Collections.Concurrent;
using Akavache.Sqlite3;
using Stubs;

namespace Akavache
{
    public static class BlobCache
    {
        private static readonly ConcurrentDictionary<string, IBlobCache> _stores = new ConcurrentDictionary<string, IBlobCache>();

        /// <summary>
        /// Names the folder the stores live in.
        /// </summary>
        public static string ApplicationName { get; set; } = "Akavache";

        /// <summary>
        /// When set, every DateTime read back from a store has this kind.
        /// </summary>
        public static DateTimeKind? ForcedDateTimeKind { get; set; }

        /// <summary>
        /// Data of the signed-in user.
        /// </summary>
        public static IBlobCache UserAccount => Store("userblobs.json");

        /// <summary>
        /// Data that may be thrown away at any time.
        /// </summary>
        public static IBlobCache LocalMachine => Store("blobs.json");

        // One store per file, so a changed data folder or application name gets stores of its own.
        private static IBlobCache Store(string fileName)
        {
            var path = Path.Combine(StubData.Folder(ApplicationName, "BlobCache"), fileName);
            return _stores.GetOrAdd(path, p => new SQLitePersistentBlobCache(p));
        }
    }
}
