// Stand-in support for Essentials' Preferences: the file of a set of preferences, the default one
// or a shared one named by sharedName. Xamarin.Essentials and Microsoft.Maui share these files.
namespace Stubs.Essentials
{
    internal static class PreferenceFile
    {
        public static string Of(string sharedName) => ValueFile.PathOf(sharedName == null ? "preferences" : "preferences." + sharedName);

        /// <summary>
        /// Secure values, kept apart from preferences.
        /// </summary>
        public static string Secure => ValueFile.PathOf("securestorage");
    }
}
