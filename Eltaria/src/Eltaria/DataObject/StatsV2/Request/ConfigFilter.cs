/*
 * A filter configuration: a list of id and name values combined by one operator.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.StatsV2.Request
{
    public class ConfigFilter
    {
       public List<ConfigFilterValue> Values { get; set; }
       public FilterOperator Operator { get; set; }
    }
}
