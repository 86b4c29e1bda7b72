// Stand-in support for Essentials' Preferences and SecureStorage: named string values kept in a
// JSON file of the stand-ins' data folder (Stubs.StubData), written again after every change.
using System.Globalization;
using System.Text.Json;

namespace Stubs.Essentials
{
    internal static class ValueFile
    {
        private static readonly Dictionary<string, Dictionary<string, string>> _files = new Dictionary<string, Dictionary<string, string>>();

        public static string PathOf(string name) => Path.Combine(StubData.Folder("Essentials"), name + ".json");

        public static string Get(string path, string key)
        {
            lock (_files)
            {
                return Load(path).TryGetValue(key, out var value) ? value : null;
            }
        }

        /// <summary>
        /// A null value removes the key. Returns whether the key was there before.
        /// </summary>
        public static bool Set(string path, string key, string value)
        {
            lock (_files)
            {
                var values = Load(path);
                var had = values.ContainsKey(key);
                if (value == null)
                    values.Remove(key);
                else
                    values[key] = value;
                Save(path, values);
                return had;
            }
        }

        public static void Clear(string path)
        {
            lock (_files)
            {
                var values = Load(path);
                values.Clear();
                Save(path, values);
            }
        }

        /// <summary>
        /// Reads a value written by Set back as T, or gives defaultValue when the key is missing.
        /// </summary>
        public static T Get<T>(string path, string key, T defaultValue)
        {
            var text = Get(path, key);
            if (text == null)
                return defaultValue;
            if (typeof(T) == typeof(DateTime))
                return (T) (object) DateTime.FromBinary(long.Parse(text, CultureInfo.InvariantCulture));
            return (T) Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
        }

        public static void Set<T>(string path, string key, T value)
        {
            Set(path, key, value == null ? null : value is DateTime date
                ? date.ToBinary().ToString(CultureInfo.InvariantCulture)
                : Convert.ToString(value, CultureInfo.InvariantCulture));
        }

        private static Dictionary<string, string> Load(string path)
        {
            if (!_files.TryGetValue(path, out var values))
            {
                values = File.Exists(path)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) ?? new Dictionary<string, string>()
                    : new Dictionary<string, string>();
                _files[path] = values;
            }

            return values;
        }

        private static void Save(string path, Dictionary<string, string> values)
        {
            var temp = path + ".tmp";
            File.WriteAllText(temp, JsonSerializer.Serialize(values));
            File.Move(temp, path, true);
        }
    }
}
