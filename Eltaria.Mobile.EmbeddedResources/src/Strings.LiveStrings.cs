/*
 * Supplies the live screen texts, and each property does a fresh lookup in the Strings.LiveStrings
 * resources using the current UI culture.
 */
namespace Eltaria.Mobile.EmbeddedResources
{
    public static class LiveStrings
    {
        /// <summary>
        /// Strings.LiveStrings names the resource type reached through Strings; it shares its short
        /// name with this class but is a different type.
        /// </summary>
        private static string GetString(string value) => Strings.LiveStrings.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);

        /// <summary>
        /// The three step labels are independent keys; which one a screen shows is decided by its
        /// caller, not here.
        /// </summary>
        public static string TxtLiveStepIncomingLabel => GetString("TxtLiveStepIncomingLabel");
        public static string TxtLiveStepOnAirLabel => GetString("TxtLiveStepOnAirLabel");
        public static string TxtLiveStepEndedLabel => GetString("TxtLiveStepEndedLabel");
        public static string TxtLiveInProgressLabel => GetString("TxtLiveInProgressLabel");
        public static string TxtLiveIncomingLabel => GetString("TxtLiveIncomingLabel");
        public static string TxtSendCommentBtn => GetString("TxtSendCommentBtn");
        public static string TxtCommentPlaceholder => GetString("TxtCommentPlaceholder");
        public static string TxtLiveReplayLabel => GetString("TxtLiveReplayLabel");
        public static string TxtLive => GetString("TxtLive");
        public static string TxtNoCommentLabel => GetString("TxtNoCommentLabel");
        /// <summary>
        /// Same key name as Invitations.TxtCancelButton, but read from this class's own resources,
        /// so the two can hold different text.
        /// </summary>
        public static string TxtCancelButton => GetString("TxtCancelButton");
        public static string TxtDeleteCommentButton => GetString("TxtDeleteCommentButton");
        public static string TxtShowMoreBtn => GetString("TxtShowMoreBtn");
        public static string TxtShowLessBtn => GetString("TxtShowLessBtn");
        public static string TxtNewCommentToastLabel => GetString("TxtNewCommentToastLabel");
        public static string TxtTooManyUsersOnLive => GetString("TxtTooManyUsersOnLive");
        public static string TxtLiveDetailInprogressLabel => GetString("TxtLiveDetailInprogressLabel");
    }
}
