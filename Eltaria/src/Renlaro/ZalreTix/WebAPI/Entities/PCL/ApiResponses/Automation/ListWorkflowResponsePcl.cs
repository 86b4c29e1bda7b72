/*
 * Paged workflow list response: a sequence of workflow objects plus paging details for the current
 * page.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Automation;
using Eltaria.DataObject.Common;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Automation
{
    public class ListWorkflowResponsePcl : ControllerResponsePcl
    {
        public IEnumerable<WorkflowSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
