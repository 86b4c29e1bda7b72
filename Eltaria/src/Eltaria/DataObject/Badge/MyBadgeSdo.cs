/*
 * Builds a display row for one badge as seen by one user: which level to show, whether the user
 * holds it, its uppercase names, its images and its share of users. Both constructors end in
 * CommonInitMyBadgeSdo; the first picks one user badge out of several, the second takes it
 * directly. A few read-only properties derive display flags from the stored fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Badge.Enums;

namespace Eltaria.DataObject.Badge
{
    public class MyBadgeSdo
    {
        public MyBadgeSdo()
        {
        }

        /// <summary>
        /// For a Rank badge with a requested level, takes the user's badge at exactly that level,
        /// or null if the user lacks it; otherwise takes the user's highest level. A null sequence
        /// counts as empty, which leaves the badge not obtained.
        /// </summary>
        public MyBadgeSdo(
            int nbMaxUsers,
            BadgeSdoWithCriteria badge,
            IEnumerable<UserBadgeSdo> userBadgesLevel,
            string userCulture,
            int? levelToDisplayForRankBadges,
            string defaultLevelName)
        {
            var userBadgesList = userBadgesLevel?.ToList() ?? new List<UserBadgeSdo>();

            var userBadgeLevel =
                badge.Type == BadgeTypeSdo.Rank && levelToDisplayForRankBadges.HasValue
                    ? userBadgesList.FirstOrDefault(item => item.Level == levelToDisplayForRankBadges.Value)
                    : userBadgesList.OrderByDescending(item => item.Level)?.FirstOrDefault();

            CommonInitMyBadgeSdo(badge, userCulture, nbMaxUsers, userBadgeLevel, levelToDisplayForRankBadges, defaultLevelName);
        }

        public MyBadgeSdo(
            int nbMaxUsers,
            BadgeSdoWithCriteria badge,
            UserBadgeSdo userBadgesLevel,
            string userCulture,
            int? levelToDisplayForRankBadges,
            string defaultLevelName)
        {
            CommonInitMyBadgeSdo(badge, userCulture, nbMaxUsers, userBadgesLevel, levelToDisplayForRankBadges, defaultLevelName);
        }

        /// <summary>
        /// Fills every field from the badge and the one chosen user badge; a null user badge means
        /// not obtained, which also selects the Off images.
        /// </summary>
        public void CommonInitMyBadgeSdo(
            BadgeSdoWithCriteria badge,
            string userCulture,
            int nbMaxUsers,
            UserBadgeSdo userBadgeLevel,
            int? levelToDisplayForRankBadges,
            string defaultLevelName)
        {
            var isObtainedByUser = userBadgeLevel != null;

            // Starts from the requested level, then the user's level, then 1; the check below lets
            // a held level override a differing request, so requested 3 with a badge at 2 shows 2.
            int level = levelToDisplayForRankBadges ?? userBadgeLevel?.Level ?? 1;
            if (levelToDisplayForRankBadges.HasValue && userBadgeLevel != null
                && userBadgeLevel.Level != levelToDisplayForRankBadges.GetValueOrDefault())
            {
                level = userBadgeLevel.Level;
            }

            AddDate = userBadgeLevel?.AddDate;
            RankNbWin = userBadgeLevel?.RankNbWin ?? 0;
            Id = badge.BadId;
            NbLevels = badge.CountLevels();
            NbTotalUsers = badge.NbTotalUsers;
            // Share of nbMaxUsers holding the badge, rounded to a whole percent: 30 of 120 gives
            // 25; a non-positive nbMaxUsers gives 0 instead of dividing.
            PercentTotalUsersCrossLevelForCop = nbMaxUsers <= 0
                ? 0
                : Math.Round((badge.NbTotalUsers / (double)nbMaxUsers) * 100);
            Category = badge.Category;
            Level = level;
            IsObtainedByUser = isObtainedByUser;
            BadgeType = badge.Type;
            IsSecret = badge.IsSecret;
            NameTradKey = badge.NameTradKey;
            Name = badge.GetName(userCulture).ToUpper();
            LevelName = badge.GetNameByLevel(userCulture, level, defaultLevelName).ToUpper();
            ImageSmallUrl = badge.GetSmallImage(isObtainedByUser, level);
            ImageUrl = badge.GetLargeImage(isObtainedByUser, level);
        }




        public Guid Id { get; set; }

        public string Name { get; set; }

        public string LevelName { get; set; }

        public string ImageSmallUrl { get; set; }

        public string ImageUrl { get; set; }

        public int NbLevels { get; set; }

        public int NbTotalUsers { get; set; }

        public double PercentTotalUsersCrossLevelForCop { get; set; }

        public string Category { get; set; }

        public int Level { get; set; }

        public bool IsObtainedByUser { get; set; }

        public int RankNbWin { get; set; }

        /// <summary>
        /// 0 when the user does not hold the badge, since Level then holds the requested level or
        /// the fallback 1.
        /// </summary>
        public int UserLevel
        {
            get { return IsObtainedByUser ? Level : 0; }
        }

        /// <summary>
        /// The level is shown only for held, multi-level, non-Rank badges.
        /// </summary>
        public bool IsLevelDisplayed
        {
            get { return BadgeType != BadgeTypeSdo.Rank && NbLevels > 1 && IsObtainedByUser; }
        }

        public bool IsRankNbWinDisplayed
        {
            get { return BadgeType == BadgeTypeSdo.Rank || BadgeType == BadgeTypeSdo.MultipleAssignation; }
        }

        public BadgeTypeSdo BadgeType { get; set; }

        public DateTime? AddDate { get; set; }

        public bool IsSecret { get; set; }

        public string NameTradKey { get; set; }
    }
}
