/*
 * Provides extension methods on the timing period type for display order, availability and
 * translation keys. It also defines the user, filter and banner objects used in wall of fame
 * responses. The filter object pairs each selector flag with its data list, with period entries
 * built from WallOfFameTimingPeriodFilterSdo.
 */
using Eltaria.DataObject.ApiClients;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.WallOfFame
{
    public static class WallOfFameTimingPeriodSdoExtensions
    {
        /// <summary>
        /// Returns the period's index in a fixed list that is rebuilt on each call. For example,
        /// Last_7_Days gives 0, Current_Year gives 5 and Custom_Range gives 11. Any value not in
        /// the list gives -1.
        /// </summary>
        public static int DisplayOrder(this WallOfFameTimingPeriodSdo p)
        {
            var items = new List<WallOfFameTimingPeriodSdo>()
            {
                WallOfFameTimingPeriodSdo.Last_7_Days,
                WallOfFameTimingPeriodSdo.Last_30_Days,
                WallOfFameTimingPeriodSdo.Last_3_Months,
                WallOfFameTimingPeriodSdo.Last_6_Months,
                WallOfFameTimingPeriodSdo.Last_12_Months,
                WallOfFameTimingPeriodSdo.Current_Year,
                WallOfFameTimingPeriodSdo.Previous_Year,
                WallOfFameTimingPeriodSdo.Current_Month,
                WallOfFameTimingPeriodSdo.Previous_Month,
                WallOfFameTimingPeriodSdo.Current_Quarter,
                WallOfFameTimingPeriodSdo.Previous_Quarter,
                WallOfFameTimingPeriodSdo.Custom_Range
            };
            return items.IndexOf(p);
        }
        /// <summary>
        /// Custom_Range is never available. Last_7_Days is unavailable only when a device is given,
        /// that device is mobile, and IsMobileVersionGreaterThan returns false when comparing
        /// mobileVersion with 7.35.0.0. With no device, Last_7_Days stays available, as does every
        /// other period.
        /// </summary>
        public static bool IsImplemented(this WallOfFameTimingPeriodSdo p, DeviceName? deviceName = null, string mobileVersion = null)
        {
            var noImplemented = p == WallOfFameTimingPeriodSdo.Custom_Range;
            //On fait un check de la version pour la feature WOF Mobile, uniquement pour le mode Last_7_Days
            noImplemented = noImplemented || (p == WallOfFameTimingPeriodSdo.Last_7_Days && deviceName.HasValue 
                && deviceName.Value.IsMobile() && !deviceName.Value.IsMobileVersionGreaterThan(mobileVersion, new Version(7, 35, 0, 0), true));

            return !noImplemented;
        }
        /// <summary>
        /// The five rolling periods get no prefix, and every other period gets "ADMIN_". For
        /// example, Last_30_Days gives "DASHBOARD_LAST_30_DAYS", while Current_Year gives
        /// "ADMIN_DASHBOARD_CURRENT_YEAR".
        /// </summary>
        public static string TradKey(this WallOfFameTimingPeriodSdo p)
        {
            var cleSdosUtilisateur = new List<WallOfFameTimingPeriodSdo>
            {
                WallOfFameTimingPeriodSdo.Last_30_Days,
                WallOfFameTimingPeriodSdo.Last_3_Months,
                WallOfFameTimingPeriodSdo.Last_6_Months,
                WallOfFameTimingPeriodSdo.Last_12_Months,
                WallOfFameTimingPeriodSdo.Last_7_Days,
            };
            return (cleSdosUtilisateur.Contains(p) ? "" : "ADMIN_") + "DASHBOARD_" + p.ToString().ToUpperInvariant();
        }
    }

    /// <summary>
    /// The two-argument constructor sets only the id and name. Position, win totals and row numbers
    /// keep their defaults until set.
    /// </summary>
    public class WallOfFameUserSdo
    {
        public WallOfFameUserSdo()
        {
        }

        public WallOfFameUserSdo(Guid id, string fullName)
        {
            this.UsrId = id;
            this.FullName = fullName;
        }

        public Guid UsrId { get; set; }
        public string FullName { get; set; }
        public int Position { get; set; }
        public int TotalNbWin { get; set; }
        public long PodiumRowNumber { get; set; }
        public long RowNumber { get; set; }
        public string TotalNbWinText { get; set; }
        public int ListNumber { get; set; }
    }

    /// <summary>
    /// Each Display flag is paired with the data its selector shows.
    /// </summary>
    public class WofFiltersSdo
    {
        public WofFiltersSdo() { }
        public bool DisplayPeriodSelector { get; set; }
        public List<Filters.WallOfFameTimingPeriodFilterSdo> PeriodSelectorData { get; set; }
        public bool DisplayGroupSelector { get; set; }
        public List<DataObject.UserGroup.UserGroupSelectorItemSdo> GroupSelectorData { get; set; }
    }

    /// <summary>
    /// Groups a banner text and action text with the light user record and that user's wall of fame
    /// ranking.
    /// </summary>
    public class WofUserBannerSdo
    {
        public WofUserBannerSdo() { }
        public WofUserBannerSdo(string text, DataObject.User.UserLightSdo user, WallOfFameUserSdo wallOfFameUser, string actionText)
        {
            this.Text = text;
            this.User = user;
            this.WallOfFameUser = wallOfFameUser;
            this.ActionText = actionText;
        }
        public string Text { get; set; }
        public DataObject.User.UserLightSdo User { get; set; }
        public WallOfFameUserSdo WallOfFameUser { get; set; }
        public string ActionText { get; set; }
    }
}
