// Stand-in for Akavache.Sqlite3's Registrations, which the app only creates to keep it from the
// linker. BlobCache builds its stores itself, so there is nothing to register.
namespace Akavache.Sqlite3
{
    public class Registrations
    {
    }
}
