/*
 * Extension helpers that answer questions about a badge: its life-cycle window, whether it can be
 * won now, and its localized name, level name, description and culture. The name helpers all go
 * through GetName on the content list, which uses the same fallback chain as criterion content.
 * The level-aware helpers take the first criterion whose Level matches. When none matches,
 * GetBadgeSdoWithCriteriaLevelName falls back to the bare badge name and GetDescription returns an
 * empty string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Badge
{
    public static class BadgeSdoExtensions
    {
        /// <summary>
        /// At what date does this badge enter the life cycle ?
        /// </summary>
        public static DateTime GetBeginDate(this BadgeSdo b)
        {
            return b.BeginDate;
        }

        /// <summary>
        /// At what date does this badge exit the life cycle ?
        /// </summary>
        public static DateTime GetEndDate(this BadgeSdo b)
        {
            // A missing end date means the badge never leaves the life cycle.
            return b.EndDate ?? DateTime.MaxValue;
        }

        /// <summary>
        /// Can anyone win this badge now?
        /// </summary>
        public static bool IsWinnableNow(this BadgeSdo b)
        {
            // Both bounds are inclusive and are compared with the current UTC time. DateTime
            // comparison ignores Kind, so the stored dates are compared as if they were UTC.
            DateTime now = DateTime.UtcNow;
            return GetBeginDate(b)<= now && now <= GetEndDate(b);
        }
        
              

        public static string GetLevelName(this BadgeSdo badge, string culture, int level)
        {

            // The choice is made by runtime type, so a BadgeSdoWithCriteria passed as a BadgeSdo
            // still gets its level suffix; a plain badge returns only its name and ignores the
            // level.
            if (badge is BadgeSdoWithCriteria sdowc)
            {
               return GetBadgeSdoWithCriteriaLevelName(sdowc, culture, level);
            }
            return GetName(badge.BadgeContentList, culture);
        }

        public static string GetBadgeSdoWithCriteriaLevelName(this BadgeSdoWithCriteria b, string culture, int level)
        {
            string badgeName = GetName(b.BadgeContentList, culture);
            // Uses the first criterion at that level. For example, badge name Reader with level
            // name Gold gives "Reader - Gold", while a blank or missing level name gives just
            // "Reader".
            string levelName = b.BadgeCriterias.FirstOrDefault(item => item.Level == level)?.GetName(culture);
            if (!String.IsNullOrWhiteSpace(levelName))
            {
                return badgeName + " - " + levelName;
            }
            return badgeName;
        }

        public static string GetName(this BadgeSdo b, string culture)
        {
            return GetName(b.BadgeContentList, culture);
        }

        /// <summary>
        /// Overload resolution picks this version for a BadgeSdoWithCriteria at compile time; it
        /// returns the same result as the BadgeSdo version.
        /// </summary>
        public static string GetName(this BadgeSdoWithCriteria b, string culture)
        {
            return GetName(b.BadgeContentList, culture);
        }

        public static string GetName(this IEnumerable<BadgeContentSdo> contents, string culture){
            // A null or empty culture becomes en before the lookup.
            if (String.IsNullOrEmpty(culture))
            {
                culture = "en";
            }
            if (contents == null || (contents != null && !contents.Any()))
            {
                return string.Empty;
            }
            // The fallback order is the exact culture, then its two-letter prefix, then the
            // IsDefault item, then the first item.
            string shortCulture = string.IsNullOrWhiteSpace(culture) ? string.Empty : culture.Substring(0, 2);
            var res = contents.FirstOrDefault(s => s.CultureName == culture);
            if (res == null)
            {
                res = contents.FirstOrDefault(s => s.CultureName == shortCulture);
            }
            if (res == null)
            {
                res = contents.FirstOrDefault(s => s.IsDefault);
            }
            if (res == null)
            {
                res = contents.FirstOrDefault();
            }
            // res cannot be null here, because the list is non-empty and the last step takes its
            // first item.
            return res.Name;
        }
        public static string GetDescription(this BadgeSdoWithCriteria b, string culture, int level= 1)
        {
            var res = b.BadgeCriterias.FirstOrDefault(item => item.Level == level);
            if (res != null)
            {
                return res.GetDescription(culture);
            }
            return String.Empty;
        }
        /// <summary>
        /// Returns the culture of the content the user would see, following GetName's order but
        /// without the first-item step. With no content, or with no match, the user culture is
        /// returned unchanged.
        /// </summary>
        public static string GetBadgeCulture(this BadgeSdo b, string userCulture)
        {
            if (b.BadgeContentList == null || (b.BadgeContentList != null && !b.BadgeContentList.Any()))
            {
                return userCulture;
            }
            string shortCulture = string.IsNullOrWhiteSpace(userCulture) ? string.Empty : userCulture.Substring(0, 2);
            var res = b.BadgeContentList.FirstOrDefault(s => s.CultureName ==  userCulture);
            if (res == null)
            {
                res = b.BadgeContentList.FirstOrDefault(s => s.CultureName == shortCulture);
            }
            if (res == null)
            {
                res = b.BadgeContentList.FirstOrDefault(s => s.IsDefault);
            }
            if (res != null)
            {
                return res.CultureName;
            }
            return userCulture;
        }
    }
}
