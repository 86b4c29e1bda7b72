using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.FilterRule
{
    /// <summary>
    /// A filter rule: an audience computed from its criteria, or a plain group.
    /// </summary>
    public class FilterRuleSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool IsCalculated { get; set; }
        public bool IsScoped { get; set; }
        public IEnumerable<FilterRuleCriteriaSdo> CriteriaList { get; set; }
    }
}
