/*
 * Maps the user's content list texts to keys in the Strings.MyContents resources: filter and
 * action buttons, confirmation prompts and messages, status labels, a date prefix for each status,
 * and the failed contents screen texts. Unlike the other string classes here, MyContent is
 * declared without static. It has only static members, so callers reach it the same way, through
 * the class name. Every property does a fresh lookup in the current UI culture.
 */
namespace Eltaria.Mobile.EmbeddedResources
{
    public class MyContent
    {
        /// <summary>
        /// The lookup uses CurrentUICulture at call time and returns null when no culture level has
        /// the key.
        /// </summary>
        private static string GetString(string value) => Strings.MyContents.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);

        public static string TxtFilterButton => GetString("TxtFilterButton");
        /// <summary>
        /// Delete and archive each have a confirm prompt, a button and a confirmation message under
        /// separate keys.
        /// </summary>
        public static string TxtDeleteConfirmLabel => GetString("TxtDeleteConfirmLabel");
        public static string TxtArchiveConfirmLabel => GetString("TxtArchiveConfirmLabel");
        public static string TxtCancelBtn => GetString("TxtCancelBtn");
        public static string TxtDeleteBtn => GetString("TxtDeleteBtn");
        public static string TxtDeletedConfirmationLabel => GetString("TxtDeletedConfirmationLabel");
        public static string TxtArchiveBtn => GetString("TxtArchiveBtn");
        public static string TxtEditBtn => GetString("TxtEditBtn");
        public static string TxtArchivedConfirmationLabel => GetString("TxtArchivedConfirmationLabel");
        public static string TxtProcessingErrorLabel => GetString("TxtProcessingErrorLabel");
        public static string TxtProcessingLabel => GetString("TxtProcessingLabel");
        public static string TxtNoPostInListLabel => GetString("TxtNoPostInListLabel");
        public static string TxtViewTitle => GetString("TxtViewTitle");
        /// <summary>
        /// The nine status labels from Archived to Deleted each have a matching DatePrefix key
        /// below; pairing a status with its prefix is done by the caller.
        /// </summary>
        public static string TxtArchivedLabel => GetString("TxtArchivedLabel");
        public static string TxtHiddenDraftLabel => GetString("TxtHiddenDraftLabel");
        public static string TxtDraftLabel => GetString("TxtDraftLabel");
        public static string TxtAwaitingLabel => GetString("TxtAwaitingLabel");
        public static string TxtNoneLabel => GetString("TxtNoneLabel");
        public static string TxtScheduledLabel => GetString("TxtScheduledLabel");
        public static string TxtPublishedLabel => GetString("TxtPublishedLabel");
        public static string TxtRefusedLabel => GetString("TxtRefusedLabel");
        public static string TxtDeletedLabel => GetString("TxtDeletedLabel");
        /// <summary>
        /// The DatePrefix keys are listed in a different order from the status labels, so match
        /// them by name rather than by position.
        /// </summary>
        public static string TxtAwaitingDatePrefixLabel => GetString("TxtAwaitingDatePrefixLabel");
        public static string TxtScheduledDatePrefixLabel => GetString("TxtScheduledDatePrefixLabel");
        public static string TxtRefusedDatePrefixLabel => GetString("TxtRefusedDatePrefixLabel");
        public static string TxtPublishedDatePrefixLabel => GetString("TxtPublishedDatePrefixLabel");
        public static string TxtNoneDatePrefixLabel => GetString("TxtNoneDatePrefixLabel");
        public static string TxtHiddenDraftDatePrefixLabel => GetString("TxtHiddenDraftDatePrefixLabel");
        public static string TxtDraftDatePrefixLabel => GetString("TxtDraftDatePrefixLabel");
        public static string TxtDeletedDatePrefixLabel => GetString("TxtDeletedDatePrefixLabel");
        public static string TxtArchivedDatePrefixLabel => GetString("TxtArchivedDatePrefixLabel");
        /// <summary>
        /// This property reads the key "TxtNoTitleLabel", the label shown for content that has no
        /// title.
        /// </summary>
        public static string TxtNoTitleLabel => GetString("TxtNoTitleLabel");
        /// <summary>
        /// The failed content button has a plural key and a singular key differing only by the s;
        /// this class does not choose between them.
        /// </summary>
        public static string TxtMyFailedContentsButtonLabel => GetString("TxtMyFailedContentsButtonLabel");
        public static string TxtMyFailedContentButtonLabel => GetString("TxtMyFailedContentButtonLabel");
        public static string TxtMyFailedContentsTitle => GetString("TxtMyFailedContentsTitle");
        public static string TxtNoFailedContentsLabel => GetString("TxtNoFailedContentsLabel");
        public static string TxtMentionNoRichTextLabel => GetString("TxtMentionNoRichTextLabel");
    }
}
