/*
 * Serves quiz labels from the Quizz resource table, looking up each key by the property's own name
 * in CultureInfo.CurrentUICulture at every read.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;
using System.Text;
using System.Globalization;

namespace Eltaria.Mobile.EmbeddedResources
{
    /// <summary>
    /// Provides access to the localized strings for the quizz
    /// </summary>
    public static class QuizzStrings
    {
        /// <summary>
        /// No qualifier is needed because this class is named QuizzStrings, so Quizz binds to the
        /// imported resource class.
        /// </summary>
        private static string GetString(string value) => Quizz.ResourceManager.GetString(value, CultureInfo.CurrentUICulture);

        public static string TxtQuizzTitle => GetString(nameof(TxtQuizzTitle));

        public static string TxtBadgeToWinLabel => GetString(nameof(TxtBadgeToWinLabel));

        public static string TxtShowResultsLabel => GetString(nameof(TxtShowResultsLabel));

        public static string TxtCannotAnswerQuizzTitle => GetString(nameof(TxtCannotAnswerQuizzTitle));

        public static string TxtAlreadyAnsweredQuizzTitle => GetString(nameof(TxtAlreadyAnsweredQuizzTitle));
    }
}
