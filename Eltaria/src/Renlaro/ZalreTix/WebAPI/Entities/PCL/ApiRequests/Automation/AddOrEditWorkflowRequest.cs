/*
 * Holds the fields sent for a workflow: id, name, action type, keyword, an optional referenced
 * item id and filter rule criteria.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Automation;
using Eltaria.DataObject.FilterRule;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Automation
{
    public class AddOrEditWorkflowRequest
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public WorkflowActionTypeSdo Type { get; set; }
        public string Keyword { get; set; }
        public Guid? RefItemId { get; set; }
        public List<FilterRuleCriteriaSdo> ConfigRulesCriterias { get; set; }
    }
}
