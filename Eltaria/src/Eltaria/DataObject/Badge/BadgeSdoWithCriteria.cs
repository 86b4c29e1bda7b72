/*
 * Extends a badge with its per-level criteria and answers questions about them: points, images,
 * names, descriptions and whether a user has won each level. Most lookups go through
 * GetBadgeCriteriasList, which turns a null list into an empty one, and pick the first criterion
 * whose Level matches, falling back to 0, an empty string or null when none does.
 * GetAvailableLevels gives the sorted distinct levels that CountLevels, GetWonLevels and
 * GetNotWonLevels build on, and IsValid adds criterion checks on top of the base badge check.
 */
using Eltaria.DataObject.Badge.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Badge
{
    public class BadgeSdoWithCriteria : BadgeSdo
    {
        private const string BaseNameTradKey = "BADGE_NAME_";

        public IList<BadgeCriteriaSdo> BadgeCriterias { get; set; }

        public IList<BadgeCriteriaSdo> GetBadgeCriteriasList()
        {
            return BadgeCriterias ?? new List<BadgeCriteriaSdo>();
        }

        public List<string> GetAvailableCultures()
        {
            var availableCultures = new List<string>();

            foreach (var criteria in GetBadgeCriteriasList())
            {
                availableCultures.AddRange(criteria.GetAvailableCultures());
            }

            return availableCultures.Distinct().ToList();
        }

        /// <summary>
        /// Reads the first criterion at that level; a level with no criterion yields 0, and the two
        /// methods below follow the same rule for their own point kinds.
        /// </summary>
        public int GetNbPoints(int level)
        {
            return GetBadgeCriteriasList().FirstOrDefault(c => c.Level == level)?.Points ?? 0;
        }

        public int GetNbBonuslyPoints(int level)
        {
            return GetBadgeCriteriasList().FirstOrDefault(c => c.Level == level)?.BonuslyPoints ?? 0;
        }

        public int GetNbPanopliPoints(int level)
        {
            return GetBadgeCriteriasList().FirstOrDefault(c => c.Level == level)?.PanopliPoints ?? 0;
        }

        public bool CanAddLevel
        {
            get
            {
                return Type == BadgeTypeSdo.Manual
                       || Type == BadgeTypeSdo.MultipleAssignation
                       || (IsProgressBadge && BadgeCriterias.FirstOrDefault().Field != BadgeCriteriaFieldSdo.Rookie);
            }
        }

        /// <summary>
        /// True when adding levels is allowed but the badge already has MaxLevels (10) or more
        /// levels.
        /// </summary>
        public bool HideAddLevel
        {
            get { return CanAddLevel && CountLevels() >= MaxLevels; }
        }

        public bool CanBeRemoved
        {
            get { return Type.CanBeRemoved(); }
        }

        public int MaxLevels
        {
            get { return 10; }
        }

        public bool IsProgressBadge
        {
            get
            {
                return BadgeCriterias.Any()
                    ? BadgeCriterias.FirstOrDefault().GetDisplayMode() == BadgeDisplayMode.ProgressDetail
                    : false;
            }
        }

        /// <summary>
        /// A badge with no criteria still counts as one level, so callers never get 0.
        /// </summary>
        public int CountLevels()
        {
            var countLevels = GetAvailableLevels().Count();
            return countLevels == 0 ? 1 : countLevels;
        }

        /// <summary>
        /// Ascending, with duplicates removed: criteria at levels 3, 1, 3 give [1, 3].
        /// </summary>
        public List<int> GetAvailableLevels()
        {
            return GetBadgeCriteriasList().Select(e => e.Level).OrderBy(e => e).Distinct().ToList();
        }

        public override bool IsValid()
        {
            return base.IsValid() && IsValidCriterias(GetBadgeCriteriasList());
        }

        /// <summary>
        /// Auto criteria must pass their own IsValid and have strictly increasing ThresholdValue
        /// when walked in level order, ascending if the first list item has IsMinValue and
        /// descending otherwise. With IsMinValue, levels 1, 2, 3 at thresholds 5, 10, 20 pass,
        /// while 5, 5, 20 fails on the repeat; without it, the highest level must hold the smallest
        /// threshold. Starting from -1 means the first threshold must be at least 0. Non-auto
        /// criteria only need to pass IsValid.
        /// </summary>
        public bool IsValidCriterias(ICollection<BadgeCriteriaSdo> list)
        {
            var previousValue = -1;

            // An empty list has no first item, so the ordering then defaults to descending.
            var isMinValue = list.FirstOrDefault()?.IsMinValue ?? false;

            var autoCriterias = list.Where(item => item.IsAutoCriteria);

            var orderedCriterias =
                isMinValue
                    ? autoCriterias.OrderBy(item => item.Level)
                    : autoCriterias.OrderByDescending(item => item.Level);

            foreach (var criteria in orderedCriterias)
            {
                if (!criteria.IsValid())
                {
                    return false;
                }

                if (criteria.ThresholdValue <= previousValue)
                {
                    return false;
                }

                previousValue = criteria.ThresholdValue;
            }

            var otherCriterias = list.Where(item => !item.IsAutoCriteria);

            return otherCriterias.All(criteria => criteria.IsValid());
        }

        /// <summary>
        /// isActive picks the regular image, otherwise the Off variant; a missing criterion at that
        /// level or a null image both give an empty string.
        /// </summary>
        public string GetSmallImage(bool isActive, int level = 1)
        {
            var criteria = GetBadgeCriteriasList().FirstOrDefault(item => item.Level == level);

            string img;
            if (!isActive)
                img = criteria?.ImageSmallOff;
            else
                img = criteria?.ImageSmall;

            return img ?? "";
        }

        /// <summary>
        /// Same rule as GetSmallImage, applied to the large images.
        /// </summary>
        public string GetLargeImage(bool isActive, int level = 1)
        {
            var criteria = GetBadgeCriteriasList().FirstOrDefault(item => item.Level == level);

            string img;
            if (!isActive)
                img = criteria?.ImageLargeOff;
            else
                img = criteria?.ImageLarge;

            return img ?? "";
        }

        /// <summary>
        /// Returns null when no criterion exists at that level.
        /// </summary>
        public string GetNbWinTextByLevel(string userCulture, int level, bool isPlural)
        {
            return GetBadgeCriteriasList()
                .FirstOrDefault(item => item.Level == level)
                ?.GetNbWinTextByLevel(userCulture, isPlural);
        }


        /// <summary>
        /// With a non-blank level text, a Rank badge shows that text alone and other badges show
        /// "Name - text" when they have more than one level, else just the name. Without level
        /// text, any badge with more than one level uses defaultLevelNameForCulture in its place,
        /// so a three-level badge named X gives "X - " plus that default.
        /// </summary>
        public string GetNameByLevel(string userCulture, int level, string defaultLevelNameForCulture)
        {
            var levelText = GetBadgeCriteriasList().FirstOrDefault(e => e.Level == level)?.GetName(userCulture);

            if (!string.IsNullOrWhiteSpace(levelText))
                return Type != BadgeTypeSdo.Rank
                    ? CountLevels() > 1 ? this.GetName(userCulture) + " - " + levelText : this.GetName(userCulture)
                    : levelText;
            return CountLevels() > 1
                ? this.GetName(userCulture) + " - " + defaultLevelNameForCulture
                : this.GetName(userCulture);
        }


        public string NameTradKey
        {
            get { return BaseNameTradKey + BadgeCriterias.First().FieldKey; }
        }

        /// <summary>
        /// Blank or missing descriptions come back as an empty string, never null.
        /// </summary>
        public string GetDescriptionByLevel(string userCulture, int level)
        {
            var badgeDescription = GetBadgeCriteriasList().FirstOrDefault(e => e.Level == level)?.GetDescription(userCulture);

            if (!string.IsNullOrWhiteSpace(badgeDescription))
                return badgeDescription;

            return string.Empty;
        }

        /// <summary>
        /// A level is won only when every criterion at it has a UserValue and a UserProgressPercent
        /// of exactly 100; a level with no criteria passes both checks and counts as won.
        /// </summary>
        public bool IsBadgeWon(int currentLevel)
        {
            var levelCriterias = GetBadgeCriteriasList().Where(e => e.Level == currentLevel).ToList();

            if (levelCriterias.Any(e => !e.UserValue.HasValue))
            {
                return false;
            }

            if (levelCriterias.Any(e => e.UserProgressPercent != 100))
            {
                return false;
            }


            return true;
        }

        /// <summary>
        /// Both lists walk GetAvailableLevels, so they stay ascending and together cover each level
        /// exactly once.
        /// </summary>
        public List<int> GetWonLevels()
        {
            return GetAvailableLevels().Where(level => IsBadgeWon(level)).ToList();
        }

        public List<int> GetNotWonLevels()
        {
            return GetAvailableLevels().Where(level => !IsBadgeWon(level)).ToList();
        }

        /// <summary>
        /// Overwrites texts and images in place with the given placeholders: every content name,
        /// every criterion image with img, and every criterion content's name and description with
        /// name and desc, while the other texts are emptied. The edited lists are assigned back, so
        /// a null content or criteria list on the badge ends up as an empty list.
        /// </summary>
        public void AnonymiseForIsSecret(string img, string name = "", string desc = "")
        {
            var badgeCriterias = GetBadgeCriteriasList();
            var badgeContents = BadgeContentList ?? new List<BadgeContentSdo>();

            foreach (var bc in badgeContents)
            {
                bc.Name = name;
            }

            BadgeContentList = badgeContents;

            foreach (var bc in badgeCriterias)
            {
                bc.ImageLarge = img;
                bc.ImageLargeOff = img;
                bc.ImageSmall = img;
                bc.ImageSmallOff = img;

                var badgeCriteriaContents = bc.GetBadgeCriteriaContentList();

                foreach (var bcc in badgeCriteriaContents)
                {
                    bcc.Name = name;
                    bcc.RemainText = "";
                    bcc.RemainOneText = "";
                    bcc.Description = desc;
                    bcc.WofNbWin = "";
                    bcc.WofNbWinMany = "";
                }

                bc.BadgeCriteriaContentList = badgeCriteriaContents;
            }

            BadgeCriterias = badgeCriterias;
        }


        /// <summary>
        /// True if any criterion at that level flags its user value as coming from cache.
        /// </summary>
        public bool IsUserValueFromCache(int lvl)
        {
            return GetBadgeCriteriasList()
                .Where(e => e.Level == lvl)
                .ToList()
                .Any(c => c.IsUserValueFromCache);
        }
    }
}
