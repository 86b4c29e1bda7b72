/*
 * Supplies the labels for reporting, blocking and hiding content, comments and users, each a
 * property that reads the resource key equal to its own name from the ReportContent table. Because
 * the getter calls GetString every time, text fetched after a change of CurrentUICulture comes
 * back in the new language, while values already copied into views keep the old one. Success and
 * failure texts are separate keys per target (content, comment or user), so a caller picks the
 * pair that matches what it reported.
 */
using System.Globalization;
using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources
{
    public static class ReportContentStrings
    {
        /// <summary>
        /// ReportContent can be used unqualified since this class is named ReportContentStrings.
        /// ResourceManager compares keys case-sensitively by default, so a property name must match
        /// its resource entry exactly.
        /// </summary>
        private static string GetString(string value) => ReportContent.ResourceManager.GetString(value, CultureInfo.CurrentUICulture);

        public static string TxtReportContentButtonLabel => GetString(nameof(TxtReportContentButtonLabel));

        public static string TxtReportCommentButtonLabel => GetString(nameof(TxtReportCommentButtonLabel));

        public static string TxtReportContentConfirmButtonLabel => GetString(nameof(TxtReportContentConfirmButtonLabel));

        public static string TxtReportContentCancelButtonLabel => GetString(nameof(TxtReportContentCancelButtonLabel));

        public static string TxtReportContentReasonPlaceholder => GetString(nameof(TxtReportContentReasonPlaceholder));

        public static string TxtReportContentSuccessLabel => GetString(nameof(TxtReportContentSuccessLabel));

        public static string TxtReportCommentSuccessLabel => GetString(nameof(TxtReportCommentSuccessLabel));

        public static string TxtReportContentFailedLabel => GetString(nameof(TxtReportContentFailedLabel));

        public static string TxtReportCommentFailedLabel => GetString(nameof(TxtReportCommentFailedLabel));

        public static string TxtReportUserButtonLabel => GetString(nameof(TxtReportUserButtonLabel));

        public static string TxtReportUserSuccessLabel => GetString(nameof(TxtReportUserSuccessLabel));

        public static string TxtReportUserFailedLabel => GetString(nameof(TxtReportUserFailedLabel));

        public static string TxtBlockContentButtonLabel => GetString(nameof(TxtBlockContentButtonLabel));

        public static string TxtHideContentsTitleLabel => GetString(nameof(TxtHideContentsTitleLabel));

        public static string TxtHideContentsButtonLabel => GetString(nameof(TxtHideContentsButtonLabel));

        public static string TxtHideContentsButtonDescLabel => GetString(nameof(TxtHideContentsButtonDescLabel));

        public static string TxtThanksReportLabel => GetString(nameof(TxtThanksReportLabel));

        public static string TxtCloseBtn => GetString(nameof(TxtCloseBtn));

        public static string TxtShowContentsButtonLabel => GetString(nameof(TxtShowContentsButtonLabel));

        public static string TxtShowContentsButtonDescLabel => GetString(nameof(TxtShowContentsButtonDescLabel));

        /// <summary>
        /// Showing and blocking outcomes have their own success and error keys, kept apart from the
        /// report outcomes above.
        /// </summary>
        public static string TxtReportShowContentsSuccess => GetString(nameof(TxtReportShowContentsSuccess));

        public static string TxtReportBlockContentsSuccess => GetString(nameof(TxtReportBlockContentsSuccess));

        public static string TxtReportShowContentsError => GetString(nameof(TxtReportShowContentsError));

        public static string TxtReportBlockContentsError => GetString(nameof(TxtReportBlockContentsError));

        public static string TxtUserIsBlockedInfoLabel => GetString(nameof(TxtUserIsBlockedInfoLabel));
    }
}
