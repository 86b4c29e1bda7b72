/*
 * Wall of fame entry kinds: Badge 0 or Leaderboard 1.
 */
namespace Eltaria.DataObject.WallOfFame
{
    public enum WallOfFameItemTypeSdo
    {
        Badge,
        Leaderboard
    }
}
