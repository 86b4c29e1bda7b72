// Stand-in for Akavache.Sqlite3's SQLiteEncryptedBlobCache. The app only names the type (to keep
// it from the linker) and stores nothing through it, so it is the plain store under another name.
namespace Akavache.Sqlite3
{
    public class SQLiteEncryptedBlobCache : SQLitePersistentBlobCache
    {
        public SQLiteEncryptedBlobCache(string databaseFile) : base(databaseFile)
        {
        }
    }
}
