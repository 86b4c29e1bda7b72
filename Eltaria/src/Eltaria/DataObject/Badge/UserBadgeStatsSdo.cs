/*
 * Turns per-level counts of badge holders into per-level shares. Input counts are treated as
 * cumulative, covering users at that level or above, so the constructor subtracts the next level's
 * count to get users whose highest level is this one. It then derives each level's percent of all
 * holders and of the company, and the final list runs by ascending level.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Badge
{
    public class UserBadgeStatsSdo
    {
        public UserBadgeStatsSdo(Guid badId, List<UserBadgeLevelStatSdo> list, int copTotalUsers)
        {
            BadId = badId;
            list = (list ?? new List<UserBadgeLevelStatSdo>()).OrderBy(e => e.Level).ToList();

            var listWithPercent =
                list.Select(e => new UserBadgeLevelStatWithPercentSdo()
                {
                    BadId = e.BadId,
                    Level = e.Level,
                    TotalUsers = e.TotalUsers,
                }).ToList();

            listWithPercent.Reverse();

            foreach (var oneLevel in listWithPercent)
            {
                // Only the exact next level is subtracted: 100 at level 1, 40 at level 2 and 10 at
                // level 3 become 60, 30 and 10 (summing to TotalUsers 100); a gap in levels means
                // nothing is subtracted, and a larger next count is clamped to 0.
                var nextLevel = listWithPercent.FirstOrDefault(e => e.Level == oneLevel.Level + 1);
                var total = oneLevel.TotalUsers - (nextLevel?.TotalUsers ?? 0);
                oneLevel.TotalUsersWithThatLevelMax = Math.Max(0, total);
                oneLevel.SetPercentUsersWithThatLevelForCompany(copTotalUsers);
            }

            listWithPercent.Reverse();

            TotalUsers = listWithPercent.Sum(e => e.TotalUsersWithThatLevelMax);

            var currentTotal = TotalUsers;

            // A badge with only level 1 measures its share against the whole company, since
            // against its own holders it would always be 100%.
            if (listWithPercent.Count == 1 && listWithPercent.FirstOrDefault().Level == 1)
            {
                currentTotal = copTotalUsers;
            }


            foreach (var oneLevel in listWithPercent)
            {
                SetPercentUsers(oneLevel, currentTotal);
            }

            UserBadgeLevelStatSdos = listWithPercent;
        }

        public Guid BadId { get; set; }
        public IList<UserBadgeLevelStatWithPercentSdo> UserBadgeLevelStatSdos { get; set; }

        public int TotalUsers { get; set; }

        private void SetPercentUsers(UserBadgeLevelStatWithPercentSdo oneLevel, int total)
        {
            // Rounds to a whole percent and clamps to 0..100; a zero total gives 0. Math.Round
            // rounds halves to even, so 2.5 becomes 2.
            oneLevel.PercentUsers = total == 0 ? 0 : Math.Round((oneLevel.TotalUsersWithThatLevelMax / (double)total) * 100);
            oneLevel.PercentUsers = Math.Max(0, oneLevel.PercentUsers);
            oneLevel.PercentUsers = Math.Min(100, oneLevel.PercentUsers);
        }
    }

    public class UserBadgeLevelStatSdo
    {
        public Guid BadId { get; set; }
        public int Level { get; set; }
        public int TotalUsers { get; set; }
    }

    public class UserBadgeLevelStatWithPercentSdo : UserBadgeLevelStatSdo
    {
        public int TotalUsersWithThatLevelMax { get; set; }
        public double PercentUsers { get; set; }
        public double PercentUsersWithThatLevelForCompany { get; set; }

        /// <summary>
        /// Uses the level's cumulative TotalUsers, not the max-level count; 3 of 1000 rounds to 0
        /// and is raised to 1, so a level with holders never shows 0%.
        /// </summary>
        public void SetPercentUsersWithThatLevelForCompany(int copTotalUsers)
        {
            PercentUsersWithThatLevelForCompany = copTotalUsers == 0
                    ? 0
                    : Math.Round((TotalUsers / (double)copTotalUsers) * 100);

            // minimum value = 1% of company if > 0
            if (TotalUsers > 0 && PercentUsersWithThatLevelForCompany == 0)
            {
                PercentUsersWithThatLevelForCompany = 1;
            }

            PercentUsersWithThatLevelForCompany = Math.Max(0, PercentUsersWithThatLevelForCompany);
            PercentUsersWithThatLevelForCompany = Math.Min(100, PercentUsersWithThatLevelForCompany);
        }
    }
}
