/*
 * Returns the list of admin action log entries prepared for display, with no paging info.
 */
using System.Collections.Generic;
using Eltaria.DataObject.AdminActionsLog;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.AdminActionLog
{
    public class AdminActionLogListResponsePcl : ControllerResponsePcl
    {
        public List<AdminActionLogEntryDisplayed> Results { get; set; }
    }
}
