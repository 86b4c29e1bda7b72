/*
 * Impressions dashboard payload holding the period, interval, date window, channel filter, current
 * and previous impression counts, and graph series. The parameterised constructor stamps the
 * refresh time, copies the period, derives the interval through GetInterval, and then calls
 * SetDates, which reads SelectedPeriod. SetDates uses only the UTC date. Every window ends at the
 * last second before today or before the current month, so the current day or month is never
 * included.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Channel;

namespace Eltaria.DataObject.Dashboard
{
    public class DashboardImpressionsSdo
    {
        public DateTime LastRefreshDate { get; set; }

        public DashboardLimitSdo SelectedPeriod { get; set; }
        public EnumIntervalSdo Interval { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }

        // CHANNELS
        public List<ChannelSdo> Channels { get; set; }
        public Guid? SelectedChannel { get; set; }

        public int NumberOfImpressions { get; set; }
        public int OldNumberOfImpressions { get; set; }

        public int GraphTickInterval { get; set; }
        public IEnumerable<DateTime> AllAxisX { get; set; }
        public IEnumerable<DashboardGraphDatasSdo> AllDatas { get; set; }

        public bool IsChannelFilterEnabled { get; set; }


        public DashboardImpressionsSdo() { }
        public DashboardImpressionsSdo(DashboardLimitSdo limit, Guid? channelId)
        {
            LastRefreshDate = DateTime.UtcNow;
            SelectedPeriod = limit;
            Interval = limit.GetInterval();
            SelectedChannel = channelId;
            SetDates();
        }

        private void SetDates()
        {
            var nowDate = DateTime.UtcNow.Date;
            switch (SelectedPeriod)
            {
                // Seven full days ending yesterday. On the 10th, the window runs from the 3rd at
                // 00:00:00 to the 9th at 23:59:59.
                case DashboardLimitSdo.last7days:
                    BeginDate = nowDate.AddDays(-7);
                    EndDate = nowDate.AddSeconds(-1);
                    break;
                // From the same day of the previous month up to the end of yesterday.
                case DashboardLimitSdo.last30days:
                    BeginDate = nowDate.AddMonths(-1);
                    EndDate = nowDate.AddSeconds(-1);
                    break;
                // Seven whole months before the current one. In mid-August, this is 1 January
                // 00:00:00 to 31 July 23:59:59.
                case DashboardLimitSdo.last6months:
                    BeginDate = new DateTime(nowDate.Year, nowDate.Month, 1).AddMonths(-7);
                    EndDate = new DateTime(nowDate.Year, nowDate.Month, 1).AddSeconds(-1);
                    break;
                // Thirteen whole months before the current one. In mid-August, this is 1 July of
                // the previous year to 31 July 23:59:59.
                case DashboardLimitSdo.last12months:
                    BeginDate = new DateTime(nowDate.Year, nowDate.Month, 1).AddMonths(-13);
                    EndDate = new DateTime(nowDate.Year, nowDate.Month, 1).AddSeconds(-1);
                    break;
                // Other periods leave both dates at DateTime.MinValue.
                default:
                    break;
            }
        }

    }
}
