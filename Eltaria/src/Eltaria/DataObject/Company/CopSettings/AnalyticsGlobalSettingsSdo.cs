/*
 * Holds the single global analytics flag AreGroupsHistorical as a plain settable property.
 */
namespace Eltaria.DataObject.Company.CopSettings
{
    public class AnalyticsGlobalSettingsSdo
    {
        public bool AreGroupsHistorical { get; set; }
    }
}
