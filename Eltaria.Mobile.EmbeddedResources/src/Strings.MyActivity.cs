/*
 * Supplies the personal activity page texts: section labels, chart titles, and the period picker's
 * title, cancel button and period options. Each text is read on every access from the
 * Strings.MyActivity resources.
 */
namespace Eltaria.Mobile.EmbeddedResources
{
    /// <summary>
    /// The class is named MySocialActivity, but it reads from Strings.MyActivity. Each access uses
    /// CurrentUICulture at that moment.
    /// </summary>
    public static class MySocialActivity
    {
        /// <summary>
        /// GetString returns null for a key missing at every culture level, so a new property needs
        /// its key added to the MyActivity resources as well.
        /// </summary>
        private static string GetString(string value) => Strings.MyActivity.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);

        public static string TxtMyActivityTitle => GetString("TxtMyActivityTitle");
        public static string TxtLastActionsSectionLabel => GetString("TxtLastActionsSectionLabel");
        public static string TxtLastConsultedSectionLabel => GetString("TxtLastConsultedSectionLabel");
        public static string TxtLastScheduledSectionLabel => GetString("TxtLastScheduledSectionLabel");
        public static string TxtSocialActionsChartTitle => GetString("TxtSocialActionsChartTitle");
        public static string TxtNetworkChartTitle => GetString("TxtNetworkChartTitle");
        public static string TxtActionsTypeChartTitle => GetString("TxtActionsTypeChartTitle");
        public static string TxtPeriodPopupTitle => GetString("TxtPeriodPopupTitle");
        public static string TxtPeriodPopupCancelBtn => GetString("TxtPeriodPopupCancelBtn");
        public static string TxtNoDataLabel => GetString("TxtNoDataLabel");
        /// <summary>
        /// The period option keys are independent entries; Last12, Last30, Last6, LastWeek, Today
        /// and Yesterday are key names only, and this class attaches no time span to any of them.
        /// </summary>
        public static string TxtPeriodPopupLast12 => GetString("TxtPeriodPopupLast12");
        public static string TxtPeriodPopupLast30 => GetString("TxtPeriodPopupLast30");
        public static string TxtPeriodPopupLast6 => GetString("TxtPeriodPopupLast6");
        public static string TxtPeriodPopupLastWeek => GetString("TxtPeriodPopupLastWeek");
        public static string TxtPeriodPopupToday => GetString("TxtPeriodPopupToday");
        public static string TxtPeriodPopupYesterday => GetString("TxtPeriodPopupYesterday");
        public static string TxtMyActivityDescription => GetString("TxtMyActivityDescription");
    }
}
