/*
 * Carries a chart query, one dimension, a search string and a bearer string.
 */
namespace Eltaria.DataObject.StatsV2.Request
{
    public class FilterRequest
    {
        public ChartRequest ChartRequest { get; set; }
        public DimensionFilter Filter { get; set; }
        public string Search { get; set; }
        public string Bearer { get; set; }
    }
}
