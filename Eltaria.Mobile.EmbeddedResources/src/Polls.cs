/*
 * Exposes each poll string as a static property whose getter looks up the resource key equal to
 * the property's own name in the Strings.Polls resource table for the current UI culture, so
 * nothing is cached and every read goes through GetString.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;
using System.Globalization;
using System.Text;

namespace Eltaria.Mobile.EmbeddedResources
{
    /// <summary>
    /// Provides access to the localized strings for the polls
    /// </summary>
    public static class Polls
    {
        /// <summary>
        /// Qualified as Strings.Polls because the bare name Polls would bind to this enclosing
        /// class rather than to the resource class.
        /// </summary>
        private static string GetString(string value) => Strings.Polls.ResourceManager.GetString(value, CultureInfo.CurrentUICulture);

        public static string TxtPollTitle => GetString(nameof(TxtPollTitle));

        public static string AnswerQuickPollError => GetString(nameof(AnswerQuickPollError));

        public static string TxtPoints => GetString(nameof(TxtPoints));

        public static string TxtCannotVoteLabel => GetString(nameof(TxtCannotVoteLabel));

        public static string TxtCannotVoteLabelPlural => GetString(nameof(TxtCannotVoteLabelPlural));

        public static string TxtSubmissionsCallDaysLabel => GetString(nameof(TxtSubmissionsCallDaysLabel));

        public static string TxtSubmissionsCallEndingInLabel => GetString(nameof(TxtSubmissionsCallEndingInLabel));

        public static string TxtSubmissionsCallEndingTomorrowLabel => GetString(nameof(TxtSubmissionsCallEndingTomorrowLabel));
        public static string TxtCannotAnswerPollTitle => GetString(nameof(TxtCannotAnswerPollTitle));
        public static string TxtAlreadyAnsweredPollTitle => GetString(nameof(TxtAlreadyAnsweredPollTitle));
    }
}
