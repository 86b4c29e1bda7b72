/*
 * Identifies one grid item by id and category, together with the chart query it belongs to.
 */
using System;

namespace Eltaria.DataObject.StatsV2.Request
{
    public class GridItemDetailsRequest
    {
        public Guid Id { get; set; }
        public TopCategoryStats Category { get; set; }

        public ChartRequest ChartRequest { get; set; }
    }
}
