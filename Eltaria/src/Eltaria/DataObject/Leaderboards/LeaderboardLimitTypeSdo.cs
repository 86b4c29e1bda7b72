/*
 * Seven lowercase limits; quarter is 0 and month comes last at 6.
 */
namespace Eltaria.DataObject.Leaderboards
{
    public enum LeaderboardLimitTypeSdo
    {
        quarter,
        lastday,
        lastweek,
        last28days,
        lastmonth,
        all,
        month
    }
}
