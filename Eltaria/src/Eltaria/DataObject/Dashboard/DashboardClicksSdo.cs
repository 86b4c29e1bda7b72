/*
 * Holds click series as lists of doubles: five named per-network lists and one global list.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Dashboard
{
    public class DashboardClicksSdo
    {
        public List<double> ListFbClicks { get; set; }
        public List<double> ListLkClicks { get; set; }
        public List<double> ListTwClicks { get; set; }
        public List<double> ListXiClicks { get; set; }
        public List<double> ListVkClicks { get; set; }
        public List<double> ListGlobalClicks { get; set; }
    }
}
