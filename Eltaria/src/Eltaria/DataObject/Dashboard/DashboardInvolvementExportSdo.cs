/*
 * One export row per user: username, first and last names, engagement as text, and group path.
 */
namespace Eltaria.DataObject.Dashboard
{
    public class DashboardInvolvementExportSdo
    {
        public string Username { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Engagement { get; set; }
        public string GroupPath { get; set; }
    }
}
