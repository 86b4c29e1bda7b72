/*
 * Holds click series per group, keyed by group name, alongside a list of dates.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Dashboard
{
    public class DashboardClickByGroupSdo
    {
        public List<DateTime> Dates { get; set; }
        public Dictionary<string,DashboardClicksSdo> DashboardByGroup { get; set; }
    }
}
