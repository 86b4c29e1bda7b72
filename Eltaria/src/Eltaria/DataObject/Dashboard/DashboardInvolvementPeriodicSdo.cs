/*
 * Counts of engaged, visiting and inactive users for one period.
 */
namespace Eltaria.DataObject.Dashboard
{
    public class DashboardInvolvementPeriodicSdo
    {
        public int NbEngaged { get; set; }
        public int NbVisitors { get; set; }
        public int NbInactive { get; set; }
    }
}
