namespace Eltaria.Mobile.EmbeddedResources
{
    /// <summary>
    /// Reads from the Strings.MyApps resources. Nothing is cached, so each access uses the culture
    /// that is current at that moment.
    /// </summary>
    public static class MyApps
    {
        private static string GetString(string value) => Strings.MyApps.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);

        public static string TxtNoAppsLabel => GetString("TxtNoAppsLabel");
        /// <summary>
        /// The resources hold no "TxtCategories" key, so this property reads the categories title's
        /// key, "TxtCategoriesTitle", and returns the same text as TxtCategoriesTitle below.
        /// </summary>
        public static string TxtCategories => GetString("TxtCategoriesTitle");
        public static string TxtRecentTitle => GetString("TxtRecentTitle");
        public static string TxtAllTitle => GetString("TxtAllTitle");
        public static string TxtFavoritesTitle => GetString("TxtFavoritesTitle");
        public static string TxtCategoriesTitle => GetString("TxtCategoriesTitle");
    }
}
