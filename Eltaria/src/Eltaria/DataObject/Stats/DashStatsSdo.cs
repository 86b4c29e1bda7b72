/*
 * Carries one dashboard statistics view: the period and channel options offered as filters, the
 * chosen period and channel with the last refresh time, and the graph data and summary items for
 * the activity shown.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Stats.GlobalActivity;

namespace Eltaria.DataObject.Stats
{
    public class DashStatsSdo
    {
        //Filter Part
        public IEnumerable<GlobalActivityLimitSdo> AvailablePeriods { get; set; }
        public List<GlobalActivityChannelSdo> AvailableChannels { get; set; }
        public GlobalActivityLimitSdo CurrentPeriod { get; set; }
        public GlobalActivityChannelSdo CurrentChannel { get; set; }
        public DateTime LastRefreshDate { get; set; }

        //Activity Part
        public GlobalActivityEvolutionSdo GraphData { get; set; }
        public IEnumerable<GlobalActivityStatItemSdo> SummaryItems { get; set; }
    }
}
