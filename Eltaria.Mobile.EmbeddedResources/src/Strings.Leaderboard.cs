/*
 * Gives the leaderboard's single text, read from the Strings.Leaderboard resources in the current
 * UI culture.
 */
namespace Eltaria.Mobile.EmbeddedResources
{
    public static class LeaderboardStrings
    {
        private static string GetString(string value) => Strings.Leaderboard.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);

        public static string TxtRankingUnavailableLabel => GetString("TxtRankingUnavailableLabel");
    }
}
