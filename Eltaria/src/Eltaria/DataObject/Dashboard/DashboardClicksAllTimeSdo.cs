/*
 * Holds all-time per-network click values and the time they were last updated.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Dashboard
{
    public class DashboardClicksAllTimeSdo
    {
        public List<DashboardClicksPeriodicSdo> LstValues { get; set; }

        public DateTime LastUpdateTime { get; set; }
    }
}
