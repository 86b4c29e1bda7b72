/*
 * Maps each export metric to the translation key used for its label.
 */
namespace Eltaria.DataObject.Export
{
    public static class ExportMetricExtension
    {
        /// <summary>
        /// Return translation key.
        /// </summary>
        /// <param name="exportMetric"></param>
        /// <returns></returns>
        public static string GetTranslationKey(this ExportMetric exportMetric)
        {
            // Each listed metric has its own key; any other value, such as a new enum member or a
            // cast integer, yields an empty string rather than throwing.
            switch (exportMetric)
            {
                case ExportMetric.Action:
                    return "DASHBOARD_ACTIONS_PLURAL";
                case ExportMetric.Widget:
                    // Widget uses a key from the company screen rather than an ADMIN_EXPORT key
                    // like most others.
                    return "MYCOMPANY_SUBTITLE_SOCIALWALL";
                case ExportMetric.Activity:
                    return "ADMIN_EXPORT_USERENGAGEMENT";
                case ExportMetric.Hit:
                    return "ADMIN_EXPORT_EXTERNALCLICKS";
                case ExportMetric.Lead:
                    return "DASHBOARD_MENU_LEADS";
                case ExportMetric.Tree:
                    return "ADMIN_EXPORT_TREES";
                case ExportMetric.Post:
                    return "ADMIN_EXPORT_POSTS";
                default:
                    return string.Empty;
            }
        }
    }
}
