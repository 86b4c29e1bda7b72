using System.Collections.Generic;

namespace Eltaria.DataObject.FilterRule
{
    /// <summary>
    /// A filter rule: its criteria.
    /// </summary>
    public class FilterRuleSdo
    {
        public IEnumerable<FilterRuleCriteriaSdo> CriteriaList { get; set; }
    }
}
