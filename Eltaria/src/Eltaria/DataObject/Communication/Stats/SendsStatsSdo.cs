/*
 * Daily newsletter statistics: one list of sends per day and one list of activity per day.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Communication.Stats
{
    public class SendsStatsSdo
    {
        public List<SendPerDaySdo> DailySendNewsletter { get; set; }

        public List<ActivityPerDaySdo> DailyStatsNewsletter { get; set; }
    }
}
