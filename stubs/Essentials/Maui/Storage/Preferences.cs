// Stand-in for Microsoft.Maui.Storage's Preferences: the app's preferences, kept in files of the
// stand-ins' data folder, one for the default set and one for each shared set.
using Stubs.Essentials;

namespace Microsoft.Maui.Storage
{
    public static class Preferences
    {
        public static string Get(string key, string defaultValue, string sharedName = null) => ValueFile.Get(PreferenceFile.Of(sharedName), key, defaultValue);

        public static bool Get(string key, bool defaultValue, string sharedName = null) => ValueFile.Get(PreferenceFile.Of(sharedName), key, defaultValue);

        public static DateTime Get(string key, DateTime defaultValue, string sharedName = null) => ValueFile.Get(PreferenceFile.Of(sharedName), key, defaultValue);

        /// <summary>
        /// A null value removes the key.
        /// </summary>
        public static void Set(string key, string value, string sharedName = null) => ValueFile.Set(PreferenceFile.Of(sharedName), key, value);

        public static void Set(string key, bool value, string sharedName = null) => ValueFile.Set(PreferenceFile.Of(sharedName), key, value);

        public static void Set(string key, DateTime value, string sharedName = null) => ValueFile.Set(PreferenceFile.Of(sharedName), key, value);
    }
}
