/*
 * Builds the front-facing responses for the badge wall of fame. The list response merges badge and
 * leaderboard items into one list ordered by position, and lifts the wall's theme to the top
 * level. The detail response wraps a single item. Neither constructor fills WofFilters or
 * UserBanner, which stay null unless they are assigned afterwards.
 */
using Eltaria.DataObject.WallOfFame.Filters;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.WallOfFame.Api
{
    public class BadgeWallOfFameListResponseSdo
    {
        public BadgeWallOfFameListResponseSdo() { }
        public BadgeWallOfFameListResponseSdo(
            WallOfFameFrontSdo wallOfFame,
            List<WallOfFameFrontBadgeItemSdo> badges,
            List<WallOfFameFrontLeaderboardItemSdo> leaderboards,
            WallOfFameFrontSettingsSdo featureSettings,
            Guid groupId,
            string groupName,
            string groupPath
        )
        {
            this.Success = true;
            this.WallOfFame = wallOfFame;
            // wallOfFame must not be null because its theme is read here.
            this.WofTheme = wallOfFame.WofTheme;
            // Both lists must be non-null, since AddRange throws on null. Badges are added before
            // leaderboards.
            var items = new List<WallOfFameFrontItemSdo>();
            items.AddRange(badges);
            items.AddRange(leaderboards);
            // OrderBy is stable, so items with equal positions keep badges ahead of leaderboards.
            // For example, badge(2), badge(2), leaderboard(1) becomes leaderboard, badge, badge.
            this.WofItems = items.OrderBy(wofItem => wofItem.Position).ToList();
            this.FeatureSettings = featureSettings;
            this.GroupId = groupId;
            this.GroupName = groupName;
            this.GroupPath = groupPath;
        }
        public bool Success { get; set; }
        public WallOfFameFrontSdo WallOfFame { get; set; }
        public WallOfFameFrontThemeSdo WofTheme { get; set; }
        public List<WallOfFameFrontItemSdo> WofItems { get; set; }
        public WallOfFameFrontSettingsSdo FeatureSettings { get; set; }
        public Guid GroupId { get; set; }
        public string GroupName { get; set; }
        public string GroupPath { get; set; }
        /// <summary>
        /// Not set by the constructor.
        /// </summary>
        public WofFiltersSdo WofFilters { get; set; }
    }

    public class BadgeWallOfFameDetailResponseSdo
    {
        public BadgeWallOfFameDetailResponseSdo() { }
        public BadgeWallOfFameDetailResponseSdo(WallOfFameFrontItemSdo wofItem, WallOfFameFrontSettingsSdo featureSettings, Guid groupId, string groupName, string groupPath, WallOfFameFrontThemeSdo wofTheme)
        {
            this.Success = true;

            this.WofItem = wofItem;
            this.WofTheme = wofTheme;
            this.FeatureSettings = featureSettings;

            this.GroupId = groupId;
            this.GroupName = groupName;
            this.GroupPath = groupPath;
        }
        public bool Success { get; set; }
        public WallOfFameFrontThemeSdo WofTheme { get; set; }
        public WallOfFameFrontItemSdo WofItem { get; set; }
        public WallOfFameFrontSettingsSdo FeatureSettings { get; set; }
        public Guid GroupId { get; set; }
        public string GroupName { get; set; }
        public string GroupPath { get; set; }

        public WofFiltersSdo WofFilters { get; set; }

        /// <summary>
        /// Not set by the constructor.
        /// </summary>
        public WofUserBannerSdo UserBanner { get; set; }
    }
}
