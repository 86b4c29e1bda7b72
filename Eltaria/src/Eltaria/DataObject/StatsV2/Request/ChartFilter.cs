using System.Collections.Generic;

namespace Eltaria.DataObject.StatsV2.Request
{
    /// <summary>
    /// The values a chart is filtered on for one dimension.
    /// </summary>
    public class ChartFilter
    {
        public List<string> Values { get; set; }
        public FilterOperator Operator { get; set; }
    }
}
