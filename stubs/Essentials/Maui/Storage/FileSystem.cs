// Stand-in for Microsoft.Maui.Storage's FileSystem: the app's cache folder is a folder of the
// stand-ins' data folder.
using Stubs;

namespace Microsoft.Maui.Storage
{
    public static class FileSystem
    {
        public static string CacheDirectory => StubData.Folder("cache");
    }
}
