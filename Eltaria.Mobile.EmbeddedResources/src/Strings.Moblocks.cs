/*
 * Returns the content block texts, such as section titles and the title and description of each
 * action, from the Strings.Moblocks resources in the current UI culture.
 */
namespace Eltaria.Mobile.EmbeddedResources
{
    public static class Moblocks
    {
        /// <summary>
        /// Strings.Moblocks is the resource type reached through Strings, not this class; each call
        /// is a new lookup.
        /// </summary>
        private static string GetString(string value) => Strings.Moblocks.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);

        public static string TxtGamificationTitle => GetString("TxtGamificationTitle");
        public static string TxtChallengeTitle => GetString("TxtChallengeTitle");
        public static string TxtWallTitle => GetString("TxtWallTitle");
        public static string TxtNewPostsAvailableLabel => GetString("TxtNewPostsAvailableLabel"); 
        /// <summary>
        /// Most actions have a Title key and a Desc key read separately; report and block have a
        /// title only.
        /// </summary>
        public static string TxtCommentActionTitle => GetString("TxtCommentActionTitle");
        public static string TxtCommentActionDesc => GetString("TxtCommentActionDesc");
        public static string TxtShareActionTitle => GetString("TxtShareActionTitle");
        public static string TxtShareActionDesc => GetString("TxtShareActionDesc");
        public static string TxtChatActionTitle => GetString("TxtChatActionTitle");
        public static string TxtChatActionDesc => GetString("TxtChatActionDesc");
        public static string TxtBookmarkActionTitle => GetString("TxtBookmarkActionTitle");
        public static string TxtBookmarkActionDesc => GetString("TxtBookmarkActionDesc");
        /// <summary>
        /// Bookmark removal has its own title and description keys instead of reusing the bookmark
        /// ones.
        /// </summary>
        public static string TxtBookmarkRemoveActionTitle => GetString("TxtBookmarkRemoveActionTitle");
        public static string TxtBookmarkRemoveActionDesc => GetString("TxtBookmarkRemoveActionDesc");
        public static string TxtReportActionTitle => GetString("TxtReportActionTitle");
        public static string TxtBlockActionTitle => GetString("TxtBlockActionTitle");
    }
}
