/*
 * Wraps the single Cgu resource entry, resolved by property name for the current UI culture
 * whenever it is read.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources;

    public static class CguStrings
    {
        private static string GetString(string value)
        {
            return Cgu.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);
        }

        public static string TxtCguAccept => GetString(nameof(TxtCguAccept));
}
