/*
 * Maps each post-detail label to a resource key of the same name in Strings.PostDetail, read
 * through GetString for CultureInfo.CurrentUICulture on every property access. Because nameof
 * yields the property name at compile time, renaming a property also renames the key it asks for,
 * so the resource entry must be renamed with it or the getter returns null.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;
using System.Globalization;
using System.Text;

namespace Eltaria.Mobile.EmbeddedResources
{
    /// <summary>
    /// Provides access to the localized strings for the PostDetail
    /// </summary>
    public class PostDetail
    {
        /// <summary>
        /// The Strings. prefix keeps PostDetail from resolving to this class, which shares the
        /// resource class's simple name.
        /// </summary>
        private static string GetString(string value) => Strings.PostDetail.ResourceManager.GetString(value, CultureInfo.CurrentUICulture);

        public static string TxtCommentButtonLabel => GetString(nameof(TxtCommentButtonLabel));

        public static string TxtSeeOriginalButtonLabel => GetString(nameof(TxtSeeOriginalButtonLabel));

        public static string TxtTranslateButtonLabel => GetString(nameof(TxtTranslateButtonLabel));

        public static string TxtTranslationInProgressLabel => GetString(nameof(TxtTranslationInProgressLabel));

        public static string TxtReadReceiptButtonLabel => GetString(nameof(TxtReadReceiptButtonLabel));

        public static string TxtCategoriesLabel => GetString(nameof(TxtCategoriesLabel));

        public static string TxtCommentsLabel => GetString(nameof(TxtCommentsLabel));        

        public static string TxtNoCommentsLabel => GetString(nameof(TxtNoCommentsLabel));

        public static string TxtNoCommentsDescLabel => GetString(nameof(TxtNoCommentsDescLabel));

        /// <summary>
        /// Singular and plural reading-time labels are separate keys, and nothing here picks
        /// between them, so the caller chooses by count.
        /// </summary>
        public static string TxtReadingTimeSingularLabel => GetString(nameof(TxtReadingTimeSingularLabel));

        public static string TxtReadingTimePluralLabel => GetString(nameof(TxtReadingTimePluralLabel));

        public static string TxtRecommendedLabel => GetString(nameof(TxtRecommendedLabel));

        public static string TxtUserRecommendedLabel => GetString(nameof(TxtUserRecommendedLabel));

        public static string TxtDeepReadReceiptButtonLabel => GetString(nameof(TxtDeepReadReceiptButtonLabel));

        public static string TxtDeepReadNotCompleted => GetString(nameof(TxtDeepReadNotCompleted));

        public static string TxtViewAllComment => GetString(nameof(TxtViewAllComment));

        public static string TxtDocuments => GetString(nameof(TxtDocuments));

        public static string TxtSeeOnTwitter => GetString(nameof(TxtSeeOnTwitter));

    }
}
