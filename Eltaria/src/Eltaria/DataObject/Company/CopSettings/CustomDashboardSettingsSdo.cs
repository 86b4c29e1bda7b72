/*
 * Holds custom dashboard settings: an on/off flag, two integer counts and an access flag for
 * analytics users, with no checks between them.
 */
namespace Eltaria.DataObject.Company.CopSettings
{
    public class CustomDashboardSettingsSdo
    {
        public bool HasCustomDashboards { get; set; }

        public int NbCreators { get; set; }

        public int NbDashboards { get; set; }

        public bool AccessForAnalyticsUsers { get; set; }
    }
}
