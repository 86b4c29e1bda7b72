/*
 * Holds a wall of fame's item list and pulls compact tuples out of it for badges or for
 * leaderboards, optionally narrowed to one UniqueKey.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Extensions;
using System.Linq;
using Eltaria.DataObject.Leaderboards;

namespace Eltaria.DataObject.WallOfFame
{
    public class WallOfFameCardsSdo
    {
        public List<WallOfFameItemSdo> WallOfFameItems { get; set; }

        public List<(Guid badId, int badPosition, int begLevel)> GetBadgeIds(string uniqueKey = null)
        {
            // The Cast depends on items with ItemType Badge being WallOfFameBadgeItemSdo
            // instances, which holds for the shown subclasses.
            var items = WallOfFameItems.Safe().Where(it => it.ItemType == WallOfFameItemTypeSdo.Badge).Cast<WallOfFameBadgeItemSdo>();

            // A null, empty or whitespace key keeps every badge; otherwise only items with that
            // exact key are kept, so "Badge_<id>_2" selects one badge level.
            if (!string.IsNullOrWhiteSpace(uniqueKey))
            {
                items = items.Where(it => it.UniqueKey == uniqueKey);
            }

            // Item fields are taken as id, position and level and land in badId, badPosition and
            // begLevel.
            return items.Select(it => (it.BadId, it.Position, it.Level)).ToList();
        }

        /// <summary>
        /// The key has no default value here, but the same blank check lets a null or blank key
        /// return every leaderboard.
        /// </summary>
        public List<(LeaderboardTypeSdo leaderboardType, int position)> GetLeaderboardTypes(string uniqueKey)
        {
            var items = WallOfFameItems.Safe().Where(it => it.ItemType == WallOfFameItemTypeSdo.Leaderboard).Cast<WallOfFameLeaderboardItemSdo>();

            if (!string.IsNullOrWhiteSpace(uniqueKey))
            {
                items = items.Where(it => it.UniqueKey == uniqueKey);
            }

            return items.Select(it => (it.LeaderboardType, it.Position)).ToList();
        }
    }
}
