// Stand-in for Xamarin.Essentials' Preferences: the app's preferences, kept in a file of the
// stand-ins' data folder.
using Stubs.Essentials;

namespace Xamarin.Essentials
{
    public static class Preferences
    {
        public static string Get(string key, string defaultValue) => ValueFile.Get(PreferenceFile.Of(null), key, defaultValue);

        public static int Get(string key, int defaultValue) => ValueFile.Get(PreferenceFile.Of(null), key, defaultValue);

        public static bool Get(string key, bool defaultValue) => ValueFile.Get(PreferenceFile.Of(null), key, defaultValue);

        /// <summary>
        /// A null value removes the key.
        /// </summary>
        public static void Set(string key, string value) => ValueFile.Set(PreferenceFile.Of(null), key, value);

        public static void Set(string key, int value) => ValueFile.Set(PreferenceFile.Of(null), key, value);

        public static void Set(string key, bool value) => ValueFile.Set(PreferenceFile.Of(null), key, value);

        public static void Remove(string key) => ValueFile.Set(PreferenceFile.Of(null), key, null);
    }
}
