/*
 * Returns the serialized changes for a single admin action log entry.
 */
using Eltaria.DataObject.AdminActionsLog;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.AdminActionLog
{
    public class AdminActionLogDetailResponsePcl : ControllerResponsePcl
    {
        public SerializedChanges Detail { get; set; }
    }
}
