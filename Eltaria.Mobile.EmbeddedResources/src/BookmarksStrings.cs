/*
 * Resolves the Strings.Bookmarks resource set's entries for the current UI culture, one static
 * property per key, looked up anew on every read.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources;

    /// <summary>
    /// This wrapper's name differs from Bookmarks, so the Strings. qualification in GetString
    /// resolves no clash with the class name.
    /// </summary>
    public static class BookmarksStrings
    {
        /// <summary>
        /// The key is the property name. Lookup follows CurrentUICulture and returns null when the
        /// key is missing.
        /// </summary>
        private static string GetString(string value)
        {
            return Strings.Bookmarks.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);
        }

        /// <summary>
        /// Each key is the property's own name via nameof, for example "TxtBookmarkAddedLabel".
        /// </summary>
        public static string TxtBookmarkAddedLabel => GetString(nameof(TxtBookmarkAddedLabel));
        public static string TxtBookmarkPublishLabel => GetString(nameof(TxtBookmarkPublishLabel));
        public static string TxtBookmarkTypeLabel => GetString(nameof(TxtBookmarkTypeLabel));
        public static string TxtNoBookmarksLabel => GetString(nameof(TxtNoBookmarksLabel));
        public static string TxtPublishNowButtonLabel => GetString(nameof(TxtPublishNowButtonLabel));
        public static string TxtBookmarkButtonLabel => GetString(nameof(TxtBookmarkButtonLabel));
        public static string TxtUpdateBookmarkButtonLabel => GetString(nameof(TxtUpdateBookmarkButtonLabel));
        public static string TxtDraftButtonLabel => GetString(nameof(TxtDraftButtonLabel));
    }
