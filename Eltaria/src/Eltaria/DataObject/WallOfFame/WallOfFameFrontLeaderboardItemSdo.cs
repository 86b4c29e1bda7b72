/*
 * Leaderboard item as sent to the front end, keyed as "Leaderboard_<type>". Its key matches the
 * stored leaderboard item's key.
 */
using Eltaria.DataObject.Leaderboards;

namespace Eltaria.DataObject.WallOfFame
{
    public class WallOfFameFrontLeaderboardItemSdo : WallOfFameFrontItemSdo
    {
        public WallOfFameFrontLeaderboardItemSdo()
        {
        }

        public override WallOfFameItemTypeSdo ItemType => WallOfFameItemTypeSdo.Leaderboard;

        public LeaderboardTypeSdo LeaderboardType { get; set; }

        public override string UniqueKey => $"{ItemType}_{LeaderboardType}";
        /// <summary>
        /// True only for the ExternalClicks leaderboard type.
        /// </summary>
        public override bool IsLeaderBoardExternalClick() => LeaderboardType == LeaderboardTypeSdo.ExternalClicks;
    }
}
