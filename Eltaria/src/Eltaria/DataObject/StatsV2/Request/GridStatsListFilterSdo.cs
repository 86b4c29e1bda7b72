/*
 * One grid filter, which pairs a metric field with a value stored as a JSON string.
 */
namespace Eltaria.DataObject.StatsV2.Request
{
    public class GridStatsListFilterSdo
    {
        public MetricGridStats Field { get; set; }
        public string JsonValue { get; set; }
    }
}
