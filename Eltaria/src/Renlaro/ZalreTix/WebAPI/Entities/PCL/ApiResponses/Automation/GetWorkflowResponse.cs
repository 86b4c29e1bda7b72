/*
 * Returns a single workflow object on top of the base response.
 */
using Eltaria.DataObject.Automation;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Automation
{
    public class GetWorkflowResponse : ControllerResponsePcl
    {
        public WorkflowSdo Workflow { get; set; }
    }
}
