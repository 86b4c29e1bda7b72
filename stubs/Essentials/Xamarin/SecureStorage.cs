// Stand-in for Xamarin.Essentials' SecureStorage: the app's secret values, kept in a file of the
// stand-ins' data folder apart from the preferences and from Microsoft.Maui's secure storage (on a
// phone the two are separate stores: the app reads the older one as its legacy store).
using Stubs.Essentials;

namespace Xamarin.Essentials
{
    public static class SecureStorage
    {
        private static string File => ValueFile.PathOf("securestorage.xamarin");

        /// <summary>
        /// The value under the key, or null when there is none.
        /// </summary>
        public static Task<string> GetAsync(string key) => Task.FromResult(ValueFile.Get(File, key));

        public static Task SetAsync(string key, string value)
        {
            ValueFile.Set(File, key, value ?? throw new ArgumentNullException(nameof(value)));
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns whether the key was there.
        /// </summary>
        public static bool Remove(string key) => ValueFile.Set(File, key, null);

        public static void RemoveAll() => ValueFile.Clear(File);
    }
}
