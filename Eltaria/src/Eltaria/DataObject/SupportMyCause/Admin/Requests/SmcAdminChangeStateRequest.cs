/*
 * Date window for a state change: StartDate may be null, EndDate cannot.
 */
using System;

namespace Eltaria.DataObject.SupportMyCause.Admin.Requests
{
    public class SmcAdminChangeStateRequest
    {
        public DateTime? StartDate { get; set; }

        public DateTime EndDate { get; set; }
    }
}
