/*
 * Supplies the news feed texts, mostly variants of the kudos announcement, from the
 * Strings.Newsfeed resources for the current UI culture on each read.
 */
namespace Eltaria.Mobile.EmbeddedResources
{
    public static class NewsFeed
    {
        /// <summary>
        /// The resource type is Strings.Newsfeed with a lower-case f, while this class is NewsFeed;
        /// a missing key gives null.
        /// </summary>
        private static string GetString(string value) => Strings.Newsfeed.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);

        public static string TxtNewsfeedEmptyLabel => GetString("TxtNewsfeedEmptyLabel");
        public static string TxtNewsfeedPublishedLabel => GetString("TxtNewsfeedPublishedLabel");
        public static string TxtNewsfeedCommentedLabel => GetString("TxtNewsfeedCommentedLabel");
        /// <summary>
        /// The kudos keys form two parallel sets of five, ToUser and ToYou, with matching suffixes.
        /// Which variant fits a given recipient count is chosen outside this class.
        /// </summary>
        public static string TxtNewsfeedKudosToUserLabel => GetString("TxtNewsfeedKudosToUserLabel");
        public static string TxtNewsfeedKudosToUserAndOneFullLabel => GetString("TxtNewsfeedKudosToUserAndOneFullLabel");
        public static string TxtNewsfeedKudosToUserAndManyLabel => GetString("TxtNewsfeedKudosToUserAndManyLabel");
        public static string TxtNewsfeedKudosToUserAndManyFullLabel => GetString("TxtNewsfeedKudosToUserAndManyFullLabel");
        public static string TxtNewsfeedKudosToUserAndManyWithNumberFullLabel => GetString("TxtNewsfeedKudosToUserAndManyWithNumberFullLabel");
        public static string TxtNewsfeedKudosToYouLabel => GetString("TxtNewsfeedKudosToYouLabel");
        public static string TxtNewsfeedKudosToYouAndOneFullLabel => GetString("TxtNewsfeedKudosToYouAndOneFullLabel");
        public static string TxtNewsfeedKudosToYouAndManyLabel => GetString("TxtNewsfeedKudosToYouAndManyLabel");
        public static string TxtNewsfeedKudosToYouAndManyFullLabel => GetString("TxtNewsfeedKudosToYouAndManyFullLabel");
        public static string TxtNewsfeedKudosToYouAndManyWithNumberFullLabel => GetString("TxtNewsfeedKudosToYouAndManyWithNumberFullLabel");
        /// <summary>
        /// TxtNewsfeedIdeaBtn is not a kudos text but uses the same lookup.
        /// </summary>
        public static string TxtNewsfeedIdeaBtn => GetString("TxtNewsfeedIdeaBtn");
    }
}
