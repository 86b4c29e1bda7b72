/*
 * One grid sort rule: a metric field, its direction and a priority number.
 */
namespace Eltaria.DataObject.StatsV2.Request
{
    public class GridStatsListSortingSdo
    {
        public MetricGridStats Field { get; set; }
        public bool IsDescending { get; set; }
        public int Priority { get; set; }
    }
}
