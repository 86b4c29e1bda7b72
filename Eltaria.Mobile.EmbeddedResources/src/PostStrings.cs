/*
 * Returns post-related labels from the Post resource table, each property passing its own name as
 * the key to GetString so the text follows CurrentUICulture at the moment of each read.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;
using System.Globalization;
using System.Text;

namespace Eltaria.Mobile.EmbeddedResources
{
    /// <summary>
    /// Provides access to the localized strings for the posts
    /// </summary>
    public static class PostStrings
    {
        /// <summary>
        /// Post needs no Strings. qualifier because this class is named PostStrings, so the name is
        /// not shadowed and binds to the resource class imported by the using directive. Lookups
        /// fall back from the requested culture to its parent cultures and then to the neutral
        /// resources.
        /// </summary>
        private static string GetString(string value) => Post.ResourceManager.GetString(value, CultureInfo.CurrentUICulture);

        public static string TxtUscSubmittedByLabel => GetString(nameof(TxtUscSubmittedByLabel));

        public static string TxtUscPublishedByLabel => GetString(nameof(TxtUscPublishedByLabel));

        public static string PostLinkCreatedContentLabel => GetString(nameof(PostLinkCreatedContentLabel));

        public static string PostLinkShareLabel => GetString(nameof(PostLinkShareLabel));

        public static string PostLinkShareTwitterLabel => GetString(nameof(PostLinkShareLabel));

        public static string FailedToAddMentions => GetString(nameof(FailedToAddMentions));

        public static string TxtNoAppFoundForMailto => GetString(nameof(TxtNoAppFoundForMailto));

        public static string TxtCategoriesLabel => GetString(nameof(TxtCategoriesLabel));

        public static string TxtChannelsLabel => GetString(nameof(TxtChannelsLabel));

        public static string TxtReadMandatoryBtn => GetString(nameof(TxtReadMandatoryBtn));

        public static string TxtReadMandatoryLabel => GetString(nameof(TxtReadMandatoryLabel));

        public static string TxtListenMandatoryLabel => GetString(nameof(TxtListenMandatoryLabel));

        /// <summary>
        /// Play, pause and resume are three separate keys; this class only returns text, and
        /// choosing among them is left to the caller.
        /// </summary>
        public static string TxtPlayPodcastBtnLabel => GetString(nameof(TxtPlayPodcastBtnLabel));

        public static string TxtPausePodcastBtnLabel => GetString(nameof(TxtPausePodcastBtnLabel));

        public static string TxtResumePodcastBtnLabel => GetString(nameof(TxtResumePodcastBtnLabel));

        public static string TxtPlayingPodcastDetailLabel => GetString(nameof(TxtPlayingPodcastDetailLabel));
    }
}
