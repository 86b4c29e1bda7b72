// Stand-in for Microsoft.Maui.Storage's SecureStorage: the app's secret values, kept in a file of
// the stand-ins' data folder apart from the preferences.
using Stubs.Essentials;

namespace Microsoft.Maui.Storage
{
    public static class SecureStorage
    {
        /// <summary>
        /// The value under the key, or null when there is none.
        /// </summary>
        public static Task<string> GetAsync(string key) => Task.FromResult(ValueFile.Get(PreferenceFile.Secure, key));

        public static Task SetAsync(string key, string value)
        {
            ValueFile.Set(PreferenceFile.Secure, key, value ?? throw new ArgumentNullException(nameof(value)));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns whether the key was there.
        /// </summary>
        public static bool Remove(string key) => ValueFile.Set(PreferenceFile.Secure, key, null);

        public static void RemoveAll() => ValueFile.Clear(PreferenceFile.Secure);
    }
}
