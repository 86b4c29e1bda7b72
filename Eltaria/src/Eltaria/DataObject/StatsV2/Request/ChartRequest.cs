/*
 * Describes one statistics chart query. It holds a date range, a fact, a granularity, up to three
 * grouping dimensions and a dictionary of filters keyed by dimension. The helper methods check
 * validity, clear groups of filters and decide whether monthly aggregation or a timezone shift
 * applies. HandleAnalyticsGlobalSettings rewrites group dimensions in place, so other code that
 * reads Group1, Group2 or Filters sees the changed values after it runs. IsAggregateMonthPossible
 * depends on UseDifferentTimezone, so both read the same Timezone, Granularity, Fact and Group1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats;
using Eltaria.DataObject.Company.CopSettings;
using Eltaria.DataObject.LinkedList;
using Timezone = Eltaria.DataObject.Company.CopSettings.Timezone;

namespace Eltaria.DataObject.StatsV2.Request
{
    public class ChartRequest
    {
        /// <summary>
        /// Because entries are keyed by dimension, each dimension holds at most one ChartFilter;
        /// the methods below add, move or remove whole entries.
        /// </summary>
        public Dictionary<DimensionFilter, ChartFilter> Filters { get; set; } =
            new Dictionary<DimensionFilter, ChartFilter>();

        public BaseCategoryStats BaseCategory { get; set; }
        public Guid CompanyId { get; set; }
        public Guid UserId { get; set; }
        public bool IsAdmin { get; set; }
        public DateTime DateStart { get; set; }
        public DateTime DateEnd { get; set; }
        public Fact Fact { get; set; }
        public Granularity Granularity { get; set; }

        public DimensionFilter Group1 { get; set; }
        public DimensionFilter Group2 { get; set; }
        public bool Group2Id { get; set; }
        public DimensionFilter Group3 { get; set; }
        public bool CrossOrg { get; set; }
        public string NetworkPermalink { get; set; }
        public bool OrderBy { get; set; }
        public bool TotalCategoriesQuery { get; set; }
        public AnalyticsSettingsSdo AnalyticsSettings { get; set; }
        public ParticularChart? ParticularChart { get; set; }
        public DateTypeStats DateType { get; set; }
        public DateTypeStats DateTypeGroupBy { get; set; }

        public int Limit { get; set; } = -1;

        public List<AuxiliarySelect> AuxiliarySelects { get; set; } = new List<AuxiliarySelect>();

        /// <summary>
        /// Defaults to UTC, whose zero offset keeps UseDifferentTimezone false until another zone
        /// is assigned.
        /// </summary>
        public TimeZoneInfo Timezone { get; set; } = TimeZoneInfo.Utc;

        public string TimezoneName { get; set; }

        public bool IsExport { get; set; }

        public string UserCulture { get; set; }
        public List<MetricStats> Metrics { get; set; } = new List<MetricStats>();
        public int Length { get; set; } = -1;

        public PaidMediaSettingsConfig PaidMediaSettings { get; set; }
        public AnalyticsGlobalSettingsSdo AnalyticsGlobalSettings { get; set; }

        public bool RealTime { get; set; }

        // Is set when computing result of the request
        public bool IsPaginated { get; set; }
        public int Start { get; set; }

        /// <summary>
        /// Returns true only when a Company filter exists and holds at least one value.
        /// </summary>
        public bool IsValid()
        {
            var _ = DateStart;
            var __ = DateEnd;
            var ___ = CompanyId;

            return Filters.ContainsKey(DimensionFilter.Company) && Filters[DimensionFilter.Company].Values.Count > 0;
        }

        /// <summary>
        /// Removes every post-related dimension filter; Dictionary.Remove does nothing for keys
        /// that are absent.
        /// </summary>
        public void ClearPostFilters()
        {
            Filters.Remove(DimensionFilter.PostContentCategory);
            Filters.Remove(DimensionFilter.PostContentType);
            Filters.Remove(DimensionFilter.PostType);
            Filters.Remove(DimensionFilter.ChannelPost);
            Filters.Remove(DimensionFilter.PostState);
            Filters.Remove(DimensionFilter.SocialNetworkPost);
            Filters.Remove(DimensionFilter.SocialAccount);
        }

        /// <summary>
        /// Removes the audience filter and both the Group and CurrentGroup filters; the group
        /// segmentation filters remain.
        /// </summary>
        public void ClearUserFilters()
        {
            Filters.Remove(DimensionFilter.CurrentAudience);
            Filters.Remove(DimensionFilter.Group);
            Filters.Remove(DimensionFilter.CurrentGroup);
        }

        /// <summary>
        /// Requires the range to start on the first day of a month and to end either today or later
        /// in UTC, or on the last day of a month. For example, DateEnd of 31 January gives 1
        /// February and 28 February, so both months are 2 and the check passes; 30 January gives
        /// months 1 and 2, so it fails. A timezone shift also rules this out.
        /// </summary>
        public bool IsAggregateMonthPossible()
        {
            return DateStart.Day == 1
                   && (DateEnd.Date > DateTime.UtcNow.AddDays(-1).Date
                       || DateEnd.AddDays(1).Month == DateEnd.AddMonths(1).Month)
                   && !UseDifferentTimezone();
        }

        /// <summary>
        /// True only for day, none or day-of-week granularity, a non-Activity fact and Group1
        /// grouping by Date in a zone whose base offset has a non-zero whole-hour part. For
        /// example, +05:30 has Hours 5 and passes, but +00:30 has Hours 0 and does not.
        /// BaseUtcOffset leaves out daylight saving time.
        /// </summary>
        public bool UseDifferentTimezone()
        {
            return (Granularity == Granularity.Day || Granularity == Granularity.None
                                                   || Granularity == Granularity.DayOfWeek)
                   && Timezone.BaseUtcOffset.Hours != 0
                   && Fact != Fact.Activity
                   && Group1 == DimensionFilter.Date;
        }

        /// <summary>
        /// Returns an empty list when there is no Company filter; otherwise it converts each value
        /// with the Guid constructor, which throws on a value it can't read.
        /// </summary>
        public List<Guid> GetFilterCompany()
        {
            if (!Filters.ContainsKey(DimensionFilter.Company)) return new List<Guid>();
            return Filters[DimensionFilter.Company].Values.Select(copId => new Guid(copId)).ToList();
        }

        public bool HasFilter(DimensionFilter filter)
        {
            // Unlike HasGroupFilterOrGroupBy, an entry that exists but has no values counts as
            // absent here.
            return Filters.ContainsKey(filter) && Filters[filter].Values.Count > 0;
        }

        /// <summary>
        /// Checks Group1, Group2 and the filter keys only. Group3 is ignored, and a filter key
        /// counts even when its value list is empty.
        /// </summary>
        public bool HasGroupFilterOrGroupBy()
        {
            return Filters.ContainsKey(DimensionFilter.Group) ||
                   Group1 == DimensionFilter.GroupSegmentation || Group2 == DimensionFilter.GroupSegmentation ||
                   Filters.ContainsKey(DimensionFilter.GroupSegmentation) ||
                   Group1 == DimensionFilter.GroupSegmentation2 || Group2 == DimensionFilter.GroupSegmentation2 ||
                   Filters.ContainsKey(DimensionFilter.GroupSegmentation2);
        }

        /// <summary>
        /// When groups are involved and either groups are not historical or the fact is
        /// UserRegistration, switches group dimensions and filters to their Current counterparts.
        /// AnalyticsGlobalSettings is only read once a group filter or grouping exists, and it must
        /// be set by then.
        /// </summary>
        public void HandleAnalyticsGlobalSettings()
        {
            if (HasGroupFilterOrGroupBy())
                if (!AnalyticsGlobalSettings.AreGroupsHistorical || Fact == Fact.UserRegistration)
                {
                    // Each segmentation dimension becomes its Current counterpart; any other
                    // dimension passes through unchanged.
                    Group1 = Group1 == DimensionFilter.GroupSegmentation
                        ? DimensionFilter.CurrentGroupSegmentation
                        : Group1 == DimensionFilter.GroupSegmentation2
                            ? DimensionFilter.CurrentGroupSegmentation2
                            : Group1;

                    Group2 = Group2 == DimensionFilter.GroupSegmentation2
                        ? DimensionFilter.CurrentGroupSegmentation2
                        : Group2 == DimensionFilter.GroupSegmentation
                            ? DimensionFilter.CurrentGroupSegmentation
                            : Group2;

                    // Each filter is moved, not copied: its value replaces any existing Current
                    // entry and the original key is removed, so the request never keeps both keys.
                    if (Filters.ContainsKey(DimensionFilter.Group))
                    {
                        Filters[DimensionFilter.CurrentGroup] = Filters[DimensionFilter.Group];
                        Filters.Remove(DimensionFilter.Group);
                    }

                    if (Filters.ContainsKey(DimensionFilter.GroupSegmentation))
                    {
                        Filters[DimensionFilter.CurrentGroupSegmentation] =
                            Filters[DimensionFilter.GroupSegmentation];
                        Filters.Remove(DimensionFilter.GroupSegmentation);
                    }
                    if (Filters.ContainsKey(DimensionFilter.GroupSegmentation2))
                    {
                        Filters[DimensionFilter.CurrentGroupSegmentation2] =
                            Filters[DimensionFilter.GroupSegmentation2];
                        Filters.Remove(DimensionFilter.GroupSegmentation2);
                    }
                }
        }
    }
}
