/*
 * Carries a chart query, a category, a page number and an id query for one page of top statistics.
 */
namespace Eltaria.DataObject.StatsV2.Request
{
    public class TopStatsRequest
    {
        public ChartRequest ChartRequest { get; set; }
        public TopCategoryStats Category { get; set; }
        public int Page { get; set; }
        public string IdQuery { get; set; }
    }
}
