// Stand-in support, not a library of the app: the one data folder that every stand-in in stubs/
// (Akavache's blob cache, Essentials' preferences, secure storage and file system) keeps its files
// in, where a device would keep the app's private storage.
namespace Stubs
{
    public static class StubData
    {
        /// <summary>
        /// The environment variable naming the data folder. Unset or empty, the folder is
        /// "eltaria" under the system temp folder. It is read on every call, so a run or a test
        /// that sets it gets its own folder from then on.
        /// </summary>
        public const string Variable = "ELTARIA_DATA_DIR";

        public static string Root
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable(Variable);
                return string.IsNullOrEmpty(dir) ? Path.Combine(Path.GetTempPath(), "eltaria") : Path.GetFullPath(dir);
            }
        }

        /// <summary>
        /// A folder under the data folder, created if missing.
        /// </summary>
        public static string Folder(params string[] names)
        {
            var dir = Path.Combine([Root, .. names]);
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
