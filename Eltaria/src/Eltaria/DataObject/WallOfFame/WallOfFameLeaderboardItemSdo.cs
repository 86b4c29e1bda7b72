/*
 * Stored wall-of-fame item for one leaderboard type. The type alone is its identity, so two items
 * of the same type are equal whatever their name or position.
 */
using Eltaria.DataObject.Leaderboards;

namespace Eltaria.DataObject.WallOfFame
{
    public class WallOfFameLeaderboardItemSdo : WallOfFameItemSdo
    {
        public WallOfFameLeaderboardItemSdo()
        {
        }

        public override string UniqueKey => $"{ItemType}_{LeaderboardType}";
        public override WallOfFameItemTypeSdo ItemType => WallOfFameItemTypeSdo.Leaderboard;

        public LeaderboardTypeSdo LeaderboardType { get; set; }

        public override bool Equals(object obj)
        {
            // When obj is null or not a leaderboard item the nullable is null, and comparing it
            // with any enum value gives false.
            var ranking = (obj as WallOfFameLeaderboardItemSdo)?.LeaderboardType;
            return ranking == LeaderboardType;
        }

        public override int GetHashCode()
        {
            // Hashes only the enum's int value, which keeps it consistent with Equals.
            return ((int)LeaderboardType).GetHashCode();
        }

        public override WallOfFameFrontItemSdo ToFrontSdo()
        {
            // ToFrontSdoBase copies the shared fields, and only LeaderboardType is added here.
            var frontSdo = ToFrontSdoBase<WallOfFameFrontLeaderboardItemSdo>();
            frontSdo.LeaderboardType = LeaderboardType;
            return frontSdo;
        }
    }
}
