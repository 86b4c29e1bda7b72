/*
 * Describes a workflow with its company, action type, keyword, optional referenced item, last
 * updater, and the filter rule whose criteria drive it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.FilterRule;

namespace Eltaria.DataObject.Automation
{
	public class WorkflowSdo
	{
		public Guid Id { get; set; }

		public Guid CompanyId { get; set; }

		public string Name { get; set; }

		public WorkflowActionTypeSdo Type { get; set; }

		public string Keyword { get; set; }

		public Guid? RefItemId { get; set; }

		public Guid UpdaterId { get; set; }

		public string UpdaterFullname { get; set; }

		public DateTime LastUpdateDate { get; set; }

        public FilterRuleSdo FilterRule { get; set; }       
        /// <summary>
        /// A new list is built on every read. With no FilterRule the list is empty, so NbRules
        /// reads 0. A FilterRule whose CriteriaList is null throws here.
        /// </summary>
        public List<FilterRuleCriteriaSdo> ConfigRulesCriterias => FilterRule?.CriteriaList.ToList() ?? new List<FilterRuleCriteriaSdo>();

        public int NbRules => ConfigRulesCriterias.Count;
    }
}
