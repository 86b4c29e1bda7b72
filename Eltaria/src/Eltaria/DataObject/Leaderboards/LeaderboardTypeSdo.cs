/*
 * Nine leaderboard kinds valued 0 to 8; All is the default and TwitterExternalEngagementMetrics is
 * 8.
 */
namespace Eltaria.DataObject.Leaderboards
{
    public enum LeaderboardTypeSdo
    {
        All,
        Shares,
        Likes,
        Comments,
        Ugcs,
        LeaderboardNoLimit,
        ExternalClicks,
        LinkedInExternalEngagementMetrics,
        TwitterExternalEngagementMetrics,
    }
}
