/*
 * Turns one badge criteria, plus the user's matching badge if there is one, into a displayable
 * level: texts, threshold, progress, images and a rarity tier. A null user badge means the level
 * isn't obtained, which selects the off images and leaves OwnedDate null. The rarity tier comes
 * from the percentage of company users who own this level.
 */
using System;
using Eltaria.DataObject.Badge.Enums;

namespace Eltaria.DataObject.Badge.Front
{
    public class MyBadgeLevelSdo
    {
        public bool IsObtainedByUser { get; set; }
        public DateTime? OwnedDate { get; set; }
        public string FieldKey { get; set; }
        public string LevelTradKey { get; set; }
        public string FieldTradKey { get; set; }
        public string RemainOneTradKey { get; set; }
        public string RemainTradKey { get; set; }
        public string Description { get; set; }
        public string ImageSmall { get; set; }
        public string ImageLarge { get; set; }
        public int MinValue { get; set; }
        public int UserValue { get; set; }
        public double UserProgressPercent { get; set; }
        public int Level { get; set; }
        public int Points { get; set; }
        public BadgeDisplayMode DisplayMode { get; set; }
        public BadgeRaritySdo LevelRarity { get; set; }
        public bool IsCurrentUserLevel { get; set; }
        public string Name { get; set; }

        public string LevelLabel { get; set; }

        public string RemainingLabel { get; set; }

        public string OwnedLabel { get; set; }

        public string PointsLabel { get; set; }

        public bool IsRank { get; set; }

        public bool IsLevelLabelOverridable { get; set; }

        public MyBadgeLevelSdo()
        {
        }

        /// <summary>
        /// levelObtainedByUser may be null. percentOfUserOwningthisLevel is read on a 0 to 100
        /// scale, and maxUserLevel is the highest level the user holds.
        /// </summary>
        public MyBadgeLevelSdo(BadgeCriteriaSdo criteria, UserBadgeSdo levelObtainedByUser,
            double percentOfUserOwningthisLevel, string userCulture, int maxUserLevel)
        {
            var obtained = (levelObtainedByUser != null);

            FieldKey = criteria.FieldKey;
            LevelTradKey = criteria.DescTradKey;
            FieldTradKey = criteria.FieldTradKey;
            RemainTradKey = criteria.RemainTradKey;
            RemainOneTradKey = criteria.RemainOneTradKey;

            MinValue = criteria.ThresholdValue;
            Points = criteria.Points;
            Level = criteria.Level;
            DisplayMode = criteria.GetDisplayMode();
            // Progress and user value that the criteria doesn't carry become 0 rather than staying
            // null.
            UserProgressPercent = criteria.UserProgressPercent ?? 0;
            UserValue = criteria.UserValue ?? 0;

            Description = criteria.GetDescription(userCulture);
            RemainingLabel = criteria.GetRemainText(userCulture);
            Name = criteria.GetName(userCulture);

            LevelRarity = GetRarity(percentOfUserOwningthisLevel);

            IsObtainedByUser = obtained;
            // When the user holds no level, maxUserLevel is 0, so no entry is current unless a
            // criteria has level 0. With levels 1 to 3 and the user at 2, only level 2 is current.
            IsCurrentUserLevel = criteria.Level == maxUserLevel;
            IsRank = criteria.IsRank;
            IsLevelLabelOverridable = criteria.IsLevelLabelOverridable;
            ImageSmall = obtained ? criteria.ImageSmall : criteria.ImageSmallOff;
            ImageLarge = obtained ? criteria.ImageLarge : criteria.ImageLargeOff;
            OwnedDate = obtained ? levelObtainedByUser.AddDate : null;
        }

        /// <summary>
        /// Tests the thresholds from highest to lowest, and the first match wins: exactly 0 gives
        /// None, 75 or more Popular, 50 or more Common, 25 or more UnCommon, 10 or more Rare, 3 or
        /// more Epic, and anything else Legendary. Example: 12.5 fails 75, 50 and 25, so it is
        /// Rare; 2 fails every test and is Legendary.
        /// </summary>
        private BadgeRaritySdo GetRarity(double percentOfUserOwningthisLevel)
        {
            // Zero is tested first, so a level nobody owns gets None instead of falling through to
            // Legendary.
            if (percentOfUserOwningthisLevel == 0)
            {
                return new BadgeRaritySdo(RaritySdo.None);
            }

            if (percentOfUserOwningthisLevel >= 75)
            {
                return new BadgeRaritySdo(RaritySdo.Popular);
            }

            if (percentOfUserOwningthisLevel >= 50)
            {
                return new BadgeRaritySdo(RaritySdo.Common);
            }

            if (percentOfUserOwningthisLevel >= 25)
            {
                return new BadgeRaritySdo(RaritySdo.UnCommon);
            }

            if (percentOfUserOwningthisLevel >= 10)
            {
                return new BadgeRaritySdo(RaritySdo.Rare);
            }

            if (percentOfUserOwningthisLevel >= 3)
            {
                return new BadgeRaritySdo(RaritySdo.Epic);
            }

            return new BadgeRaritySdo(RaritySdo.Legendary);
        }
    }
}
