/*
 * Global dashboard payload holding the period, interval and date window, the channel filter,
 * current and previous-period counters, graph series and pie distributions. The parameterised
 * constructor stamps the refresh time, copies the period, derives the interval through
 * GetInterval, and then calls SetDates, which reads SelectedPeriod and so must run last. SetDates
 * fills two windows. BeginDate and EndDate come from the UTC calendar day. The Timezoned pair
 * comes from the company's local day, converted back to UTC. The parameterless constructor leaves
 * all of these at their defaults.
 */
using System;
using System.Collections.Generic;
using Eltaria.DataObject.Channel;

namespace Eltaria.DataObject.Dashboard
{
    public class DashboardGlobalSdo
    {
        public DateTime LastRefreshDate { get; set; }

        public DashboardLimitSdo SelectedPeriod { get; set; }
        public EnumIntervalSdo Interval { get; set; }
        public DateTime BeginDate { get; set; }
        public DateTime EndDate { get; set; }
        public DateTime TimezonedBeginDate { get; set; }
        public DateTime TimezonedEndDate { get; set; }

        // CHANNELS
        public List<ChannelSdo> Channels { get; set; }
        public Guid? SelectedChannel { get; set; }

        public int NumberOfUsers { get; set; }
        public int NumberOfUsersInternal { get; set; }
        public int NumberOfVisitorsInternal { get; set; }
        public int NumberOfPosts { get; set; }
        public int NumberOfActions { get; set; }
        public int NumberOfActionsLike { get; set; }
        public int NumberOfActionsShare { get; set; }
        public int NumberOfAmplifications { get; set; }

        public int OldNumberOfPosts { get; set; }
        public int OldNumberOfUsers { get; set; }
        public int OldNumberOfUsersInternal { get; set; }
        public int OldNumberOfVisitorsInternal { get; set; }
        public int OldNumberOfActionsLike { get; set; }
        public int OldNumberOfActionsShare { get; set; }
        public int OldNumberOfAmplifications { get; set; }

        public int GraphTickInterval { get; set; }
        public IEnumerable<DateTime> AllAxisX { get; set; }
        public IEnumerable<DashboardGraphDatasSdo> AllDatas { get; set; }
        public IEnumerable<DashboardGraphDatasSdo> AllDatasSecondary { get; set; }

        public DashboardPieDatasSdo AllPieDatas { get; set; }

        public DashboardPieDatasSdo InternalActionDistributionPieDatas { get; set; }
        public DashboardPieDatasSdo ExternalActionDistributionPieDatas { get; set; }

        public Dictionary<string, int> InternalSecondaryActionDistribution { get; set; }
        public Dictionary<string, int> InternalOldSecondaryActionDistribution { get; set; }

        public bool IsChannelFilterEnabled { get; set; }

        /// <summary>
        /// True only when the filter is both possible for internal actions and enabled; if either
        /// flag is false, the result is false.
        /// </summary>
        public bool IsChannelFilterEnabledForInternalActions => IsChannelFilterPossibleForInternalActions && IsChannelFilterEnabled;

        public bool IsChannelFilterPossibleForInternalActions { get; set; }

        public DashboardGlobalSdo() { }
        /// <summary>
        /// companyTimezone is passed to TimeZoneInfo.FindSystemTimeZoneById. An unknown id throws
        /// TimeZoneNotFoundException and a null id throws ArgumentNullException, so construction
        /// fails in either case.
        /// </summary>
        public DashboardGlobalSdo(DashboardLimitSdo limit, Guid? channelId, string companyTimezone)
        {
            LastRefreshDate = DateTime.UtcNow;
            SelectedPeriod = limit;
            Interval = limit.GetInterval();
            SelectedChannel = channelId;

            SetDates(companyTimezone);
        }

        private void SetDates(string companyTimezone)
        {
            // UtcNowDate is today at UTC midnight, while CompanyNowDate is today's date in the
            // company zone, and the two can differ by a day near midnight. For example, at 23:30
            // UTC in a UTC+2 zone, the company date is already the next day.
            var UtcNowDate = DateTime.UtcNow.Date;
            var timeZoneInfo = TimeZoneInfo.FindSystemTimeZoneById(companyTimezone);
            var CompanyNowDate = TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZoneInfo).Date;

            switch (SelectedPeriod)
            {
                // Seven days including today: six days before today through the last second of
                // today. On the 10th, the window runs from the 4th at 00:00:00 to the 10th at
                // 23:59:59.
                case DashboardLimitSdo.last7days:
                    BeginDate = UtcNowDate.AddDays(-6);
                    EndDate = UtcNowDate.AddDays(1).AddSeconds(-1);

                    // ConvertTimeToUtc here uses the company zone given by timeZoneInfo.
                    TimezonedBeginDate = TimeZoneInfo.ConvertTimeToUtc(CompanyNowDate, timeZoneInfo).AddDays(-6);
                    // The end is the last second of the company's day, converted to UTC. With
                    // UTC+2 and a company date of the 10th, 23:59:59 local time becomes 21:59:59
                    // UTC on the 10th.
                    TimezonedEndDate = TimeZoneInfo.ConvertTimeToUtc((CompanyNowDate.AddDays(1).AddSeconds(-1)), timeZoneInfo);
                    break;
                case DashboardLimitSdo.last30days:
                    // Begins on the same day of the previous month. AddMonths clamps to the end of
                    // the month, so on 31 March the begin date is 28 or 29 February.
                    BeginDate = UtcNowDate.AddMonths(-1);
                    EndDate = UtcNowDate.AddDays(1).AddSeconds(-1);

                    TimezonedBeginDate = TimeZoneInfo.ConvertTimeToUtc(CompanyNowDate.AddMonths(-1), timeZoneInfo);
                    TimezonedEndDate = TimeZoneInfo.ConvertTimeToUtc((CompanyNowDate.AddDays(1).AddSeconds(-1)), timeZoneInfo);
                    break;
                case DashboardLimitSdo.last6months:
                    // Whole calendar months: from the first of the current month minus six months
                    // to the last second of the current month, so six past months plus the current
                    // one. In mid-August, this is 1 February 00:00:00 to 31 August 23:59:59.
                    BeginDate = new DateTime(UtcNowDate.Year, UtcNowDate.Month, 1).AddMonths(-6);
                    EndDate = new DateTime(UtcNowDate.Year, UtcNowDate.Month, 1).AddMonths(1).AddSeconds(-1);

                    // The same month arithmetic is applied to the company's local date, and each
                    // boundary is then converted to UTC.
                    TimezonedBeginDate = TimeZoneInfo.ConvertTimeToUtc(new DateTime(CompanyNowDate.Year, CompanyNowDate.Month, 1).AddMonths(-6), timeZoneInfo);
                    TimezonedEndDate = TimeZoneInfo.ConvertTimeToUtc((new DateTime(CompanyNowDate.Year, CompanyNowDate.Month, 1).AddMonths(1).AddSeconds(-1)), timeZoneInfo);
                    break;
                case DashboardLimitSdo.last12months:
                    // The same pattern over twelve past months. In mid-August, this is 1 August of
                    // the previous year through 31 August 23:59:59.
                    BeginDate = new DateTime(UtcNowDate.Year, UtcNowDate.Month, 1).AddMonths(-12);
                    EndDate = new DateTime(UtcNowDate.Year, UtcNowDate.Month, 1).AddMonths(1).AddSeconds(-1);

                    TimezonedBeginDate = TimeZoneInfo.ConvertTimeToUtc(new DateTime(CompanyNowDate.Year, CompanyNowDate.Month, 1).AddMonths(-12), timeZoneInfo);
                    TimezonedEndDate = TimeZoneInfo.ConvertTimeToUtc((new DateTime(CompanyNowDate.Year, CompanyNowDate.Month, 1).AddMonths(1).AddSeconds(-1)), timeZoneInfo);
                    break;
                // Any other period leaves all four dates at DateTime.MinValue.
                default:
                    break;
            }
        }

    }

    /// <summary>
    /// One named graph series. Its values are nullable, so a point can be left empty.
    /// </summary>
    public class DashboardGraphDatasSdo
    {
        public string Name { get; set; }
        public string TechnicalName { get; set; }
        public IEnumerable<double?> Data { get; set; }

        public DashboardGraphDatasSdo()
        {
        }
    }

    /// <summary>
    /// Pie chart description: chart type, name, inner size as a string, and the list of slices.
    /// </summary>
    public class DashboardPieDatasSdo
    {
        public string Type { get; set; }
        public string Name { get; set; }
        public string InnerSize { get; set; }
        public List<PieDataSdo> Data { get; set; }

        public DashboardPieDatasSdo()
        {
        }
    }

    /// <summary>
    /// One pie slice with a display name, a technical name and a percentage value.
    /// </summary>
    public class PieDataSdo
    {
        public string Name { get; set; }
        public string TechnicalName { get; set; }
        public double ValuePercent { get; set; }
    }

}
