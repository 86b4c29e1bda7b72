/*
 * Describes one level of a badge: the field it measures, the threshold to reach, the points it
 * awards, its images and its per-culture texts. The user's measured value is stored through
 * SetUserValue and then read by UserProgressPercent and GetRemainText, so both give null or the
 * generic text until that call is made. The flag properties take their answers from methods on
 * Field, and GetDisplayMode combines those flags. All text getters share one culture fallback in
 * GetCriteriaContentSdoByCultureName, and translation keys are built from fixed prefixes plus the
 * upper-cased field name and the level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Eltaria.DataObject.Badge.Enums;

namespace Eltaria.DataObject.Badge
{
    public class BadgeCriteriaSdo : IValidModel
    {
        const string BaseTradKey = "BADGE_CRITERIA_";
        const string BaseFieldKey = "BADGE_CRITERIA_FIELD_";
        const string BaseDescriptionKey = "BADGE_CRITERIA_DESC_";
        const string BaseNameKey = "BADGE_CRITERIA_NAME_";
        const string BaseRemainTextKey = "BADGE_CRITERIA_REMAIN_";
        const string BaseOneRemainTextKey = "BADGE_CRITERIA_ONEREMAIN_";


        public Guid Id { get; set; }
        public BadgeCriteriaFieldSdo Field { get; set; }
        public int Level { get; set; }
        public int ThresholdValue { get; set; }
        /// <summary>
        /// Exactly one of IsMinValue and IsMaxValue holds: the threshold is either a minimum to
        /// reach or a maximum not to exceed.
        /// </summary>
        public bool IsMinValue => !IsMaxValue;
        public bool IsMaxValue => Field.IsValueUsedAsMaxValue();
        /// <summary>
        /// The Range attributes act only through DataAnnotations validation; IsValid itself checks
        /// just that Points is not negative.
        /// </summary>
        [Range(0, 1000000)]
        public int Points { get; set; }
        [Range(0, 1000000)]
        public int BonuslyPoints { get; set; }
        [Range(0, 1000000)]
        public int PanopliPoints { get; set; }

        #region ui
        public IList<BadgeCriteriaContentSdo> BadgeCriteriaContentList { get; set; }
        /// <summary>
        /// Never returns null, so callers such as IsValid can enumerate the result even when no
        /// content was loaded.
        /// </summary>
        public IList<BadgeCriteriaContentSdo> GetBadgeCriteriaContentList()
        {
            return BadgeCriteriaContentList?? new List<BadgeCriteriaContentSdo>();
        }
        public string ImageSmall { get; set; }
        public string ImageLarge { get; set; }
        public string ImageSmallOff { get; set; }
        public string ImageLargeOff { get; set; }
        #endregion

        public IDictionary<string, object> Parameters { get; set; }

        public int? UserValue { get; private set; }
        /// <summary>
        /// Null until a user value is set, and 0 when the threshold is zero. For a maximum
        /// threshold the result is all or nothing (value 5, threshold 4 gives 0). For a minimum it
        /// is the rounded ratio capped at 100 (value 3, threshold 4 gives 75).
        /// </summary>
        public double? UserProgressPercent
        {
            get
            {
                if (!UserValue.HasValue)
                {
                    return null;
                }
                if (ThresholdValue == 0)
                {
                    return 0;
                }
                if (IsMaxValue)
                {
                    return UserValue.Value <= ThresholdValue ? 100 : 0;
                }

                return UserValue.Value >= ThresholdValue ? 100 : Math.Round((((double)UserValue.Value / ThresholdValue) * 100));
            }
        }
        public bool IsUserValueFromCache { get; private set; }
        /// <summary>
        /// The only way to set UserValue and IsUserValueFromCache, because both setters are
        /// private; the flag records where the value came from.
        /// </summary>
        public void SetUserValue(int? userValue, bool isUserValueFromCache)
        {
            UserValue = userValue;
            IsUserValueFromCache = isUserValueFromCache;
        }


        public bool IsRank => Field.IsRank();
        public bool IsLevelLabelOverridable => Field.IsLevelLabelOverridable();
        public bool IsAutoCriteria => Field.IsAutoCriteria();
        public bool IsMinValueSetRequired => Field.IsMinValueSetRequired();
        public bool IsBoolValueSetRequired => Field.IsBoolValueSetRequired();
        /// <summary>
        /// ProgressDetail is returned only when the criterion needs a minimum value, is not a rank,
        /// and its field is neither Human nor PositionSignUp; every other case is Simple.
        /// </summary>
        public BadgeDisplayMode GetDisplayMode()
        {
            List<BadgeCriteriaFieldSdo> SimpleFields = new List<BadgeCriteriaFieldSdo>() { BadgeCriteriaFieldSdo.Human, BadgeCriteriaFieldSdo.PositionSignUp };
            if (IsMinValueSetRequired && !IsRank)
            {
                if (SimpleFields.Contains(Field))
                {
                    return BadgeDisplayMode.Simple;
                }
                else 
                {
                    return BadgeDisplayMode.ProgressDetail;
                }
            }
            else
            {
                return BadgeDisplayMode.Simple;
            }
        }
        public string FieldKey
        {
            get
            {
                // The "F" format gives the enum member name, upper-cased with the invariant
                // culture so the keys do not change with the current locale.
                return Field.ToString("F").ToUpperInvariant();
            }
        }
        /// <summary>
        /// clé traduction du champ des critères : ex BADGE_CRITERIA_FIELD_NEWS
        /// </summary>
        public string FieldTradKey => BaseFieldKey + FieldKey;
        /// <summary>
        /// The level is appended with no separator, so a field formatted as NEWS at level 2 gives
        /// BADGE_CRITERIA_DESC_NEWS2.
        /// </summary>
        public string DescTradKey => BaseDescriptionKey + FieldKey + Level.ToString();
        public string RemainTradKey => BaseRemainTextKey + FieldKey + Level.ToString();
        public string RemainOneTradKey => BaseOneRemainTextKey + FieldKey + Level.ToString();
        public string NameTradKey => BaseNameKey + FieldKey + Level.ToString();

        public BadgeCriteriaSdo()
        {

        }
        /// <summary>
        /// For a non-manual type the constructor returns at once and leaves every property at its
        /// default, including an empty Id.
        /// </summary>
        public BadgeCriteriaSdo(BadgeTypeSdo type)
        {
            if (!type.IsManual())
            {
                return;
            }
            Points = 0;
            ThresholdValue = 0;
            Field = BadgeCriteriaFieldSdo.Manual;
            Id = Guid.NewGuid();
            Level = 1;
        }
        /// <summary>
        /// Each instance gets a new Guid, and threshold and points start at 0, so a field that
        /// needs a minimum value fails IsValid until ThresholdValue is set.
        /// </summary>
        public BadgeCriteriaSdo(BadgeCriteriaFieldSdo field, int level)
        {
            Points = 0;
            ThresholdValue = 0;
            Field = field;
            Id = Guid.NewGuid();
            Level = level;
        }
        /// <summary>
        /// Valid only when any required minimum threshold is non-zero, all four images are
        /// non-blank, Points is not negative and every content item is valid; a null content list
        /// counts as empty.
        /// </summary>
        public bool IsValid()
        {
            if (IsMinValueSetRequired && ThresholdValue == 0)
            {
                return false;
            }
            return !string.IsNullOrWhiteSpace(ImageSmall) && !string.IsNullOrWhiteSpace(ImageLarge)
                && !string.IsNullOrWhiteSpace(ImageSmallOff) && !string.IsNullOrWhiteSpace(ImageLargeOff)
                && Points >= 0 && GetBadgeCriteriaContentList().All(item => item.IsValid());
        }
        public string GetDescription(string culture)
        {
            return GetCriteriaContentSdoByCultureName(culture)?.Description?? string.Empty;
        }
        public string GetRemainText(string culture)
        {
            var critContent = GetCriteriaContentSdoByCultureName(culture);
            // Without a user value the generic remain text is used. With one, a gap of exactly one
            // (threshold 5, value 4) selects the singular RemainOneText.
            if (!this.UserValue.HasValue)
            {
                return critContent?.RemainText ?? string.Empty;
            }
            if (this.ThresholdValue - this.UserValue.Value == 1)
            {
                return critContent?.RemainOneText ?? string.Empty;
            }
            return critContent?.RemainText ?? string.Empty;
        }
        public string GetNbWinTextByLevel(string culture, bool isPlural)
        {
            var critContent = GetCriteriaContentSdoByCultureName(culture);
            // Unlike the other text getters, this one has no empty-string fallback, so it returns
            // null when no content matches.
            return isPlural? critContent?.WofNbWinMany : critContent?.WofNbWin;
        }
        public string GetRemainOneText(string culture)
        {
            return GetCriteriaContentSdoByCultureName(culture)?.RemainOneText ?? string.Empty;
        }
        public string GetName(string culture)
        {
            return GetCriteriaContentSdoByCultureName(culture)?.Name ?? string.Empty;
        }
        /// <summary>
        /// Lookup order is the exact culture name, then its first two letters (fr-FR falls back to
        /// fr), then the item marked IsDefault, then the first item. The result is null only when
        /// the list is null or empty.
        /// </summary>
        protected BadgeCriteriaContentSdo GetCriteriaContentSdoByCultureName(string culture)
        {
            if (BadgeCriteriaContentList == null || (BadgeCriteriaContentList != null && !BadgeCriteriaContentList.Any()))
            {
                return null;
            }
            string shortCulture = string.IsNullOrWhiteSpace(culture) ? string.Empty : culture.Substring(0, 2);
            var res = BadgeCriteriaContentList?.FirstOrDefault(s => s.CultureName == culture);
            if (res == null)
            {
                res = BadgeCriteriaContentList?.FirstOrDefault(s => s.CultureName == shortCulture);
            }
            if (res == null)
            {
                res = BadgeCriteriaContentList?.FirstOrDefault(s => s.IsDefault);
            }
            if (res == null)
            {
                res = BadgeCriteriaContentList?.FirstOrDefault();
            }
            return res;
        }
        public List<string> GetAvailableCultures()
        {
            List<string> res = new List<string>();
            if (BadgeCriteriaContentList == null || (BadgeCriteriaContentList != null && !BadgeCriteriaContentList.Any()))
            {
                return res;
            }
            foreach (var criteria in BadgeCriteriaContentList)
            {
                string culture = criteria.CultureName;
                res.Add(culture);
            }
            // Each culture name appears once; the result is an empty list when there is no
            // content.
            return res.Distinct().ToList();
        }
    }
}
