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
        /// This property reads the key "TxtNoAppsLabel", so it returns the same text as
        /// TxtNoAppsLabel above.
        /// </summary>
        public static string TxtCategories => GetString("TxtNoAppsLabel");
        public static string TxtRecentTitle => GetString("TxtRecentTitle");
        public static string TxtAllTitle => GetString("TxtAllTitle");
        public static string TxtFavoritesTitle => GetString("TxtFavoritesTitle");
        /// <summary>
        /// TxtCategoriesTitle has its own key, separate from the one read by TxtCategories.
        /// </summary>
        public static string TxtCategoriesTitle => GetString("TxtCategoriesTitle");
    }
}
