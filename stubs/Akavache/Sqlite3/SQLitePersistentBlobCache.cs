// Stand-in for Akavache.Sqlite3's SQLitePersistentBlobCache: the store behind BlobCache, kept
// here in one JSON file (each entry's JSON text, when it was stored and when it expires), written
// again after every change.
using System.Reactive;
using System.Reactive.Linq;
using Newtonsoft.Json;

namespace Akavache.Sqlite3
{
    public class SQLitePersistentBlobCache : IBlobCache
    {
        // Entries hold JSON text as strings, which must come back as written.
        private static readonly JsonSerializerSettings FileSettings = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None };

        private readonly object _gate = new object();
        private Dictionary<string, Entry> _entries;

        public SQLitePersistentBlobCache(string databaseFile)
        {
            DatabaseFile = databaseFile;
        }

        public string DatabaseFile { get; }

        /// <summary>
        /// Takes JSON text, where Akavache's IBlobCache.Insert takes a byte array, and writes the
        /// whole file again on each call instead of one SQLite row.
        /// </summary>
        public IObservable<Unit> Insert(string key, string json, DateTimeOffset? absoluteExpiration = null)
        {
            return Change(entries => entries[key] = new Entry { Json = json, CreatedAt = DateTimeOffset.Now, ExpiresAt = absoluteExpiration });
        }

        public IObservable<string> Get(string key)
        {
            return Read(entries => Live(entries, key)?.Json ?? throw new KeyNotFoundException($"The given key '{key}' was not present in the cache."));
        }

        public IObservable<DateTimeOffset?> GetCreatedAt(string key)
        {
            return Read(entries => Live(entries, key)?.CreatedAt);
        }

        public IObservable<IEnumerable<string>> GetAllKeys()
        {
            return Read(entries => (IEnumerable<string>) entries.Keys.Where(k => Live(entries, k) != null).ToList());
        }

        public IObservable<Unit> Invalidate(string key)
        {
            return Change(entries => entries.Remove(key));
        }

        public IObservable<Unit> InvalidateAll()
        {
            return Change(entries => entries.Clear());
        }

        public IObservable<Unit> Vacuum()
        {
            // Only expired entries are dropped; Akavache's SQLite cache also runs the database's
            // VACUUM to compact its file.
            return Change(entries =>
            {
                foreach (var key in entries.Keys.Where(k => Live(entries, k) == null).ToList())
                    entries.Remove(key);
            });
        }

        private static Entry Live(Dictionary<string, Entry> entries, string key)
        {
            return entries.TryGetValue(key, out var entry) && (entry.ExpiresAt == null || entry.ExpiresAt > DateTimeOffset.Now) ? entry : null;
        }

        private IObservable<T> Read<T>(Func<Dictionary<string, Entry>, T> read)
        {
            try
            {
                lock (_gate)
                {
                    return Observable.Return(read(Load()));
                }
            }
            catch (Exception ex)
            {
                return Observable.Throw<T>(ex);
            }
        }

        private IObservable<Unit> Change(Action<Dictionary<string, Entry>> change)
        {
            try
            {
                lock (_gate)
                {
                    var entries = Load();
                    change(entries);
                    var temp = DatabaseFile + ".tmp";
                    File.WriteAllText(temp, JsonConvert.SerializeObject(entries, FileSettings));
                    File.Move(temp, DatabaseFile, true);
                    return Observable.Return(Unit.Default);
                }
            }
            catch (Exception ex)
            {
                return Observable.Throw<Unit>(ex);
            }
        }

        private Dictionary<string, Entry> Load()
        {
            if (_entries == null)
            {
                _entries = File.Exists(DatabaseFile)
                    ? JsonConvert.DeserializeObject<Dictionary<string, Entry>>(File.ReadAllText(DatabaseFile), FileSettings) ?? new Dictionary<string, Entry>()
                    : new Dictionary<string, Entry>();
            }

            return _entries;
        }

        private class Entry
        {
            public string Json { get; set; }
            public DateTimeOffset CreatedAt { get; set; }
            public DateTimeOffset? ExpiresAt { get; set; }
        }
    }
}
