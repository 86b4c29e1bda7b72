/*
 * Engagement chart data: a list of dates beside three series of values for engaged users, inactive
 * users and visitors.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Dashboard
{
    public class DashboardEngagementSdo
    {
        public List<DateTime> Dates { get; set; }
        public List<double> ListEngagedUsers { get; set; }
        public List<double> ListInactiveUsers { get; set; }
        public List<double> ListVisitors { get; set; }
    }
}
