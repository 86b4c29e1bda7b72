/*
 * Carries a whole stats configuration: its owner, name and period, optional start and end dates,
 * timezone, sharing and admin state, theme, paid media settings, filters by dimension, per-page
 * settings and the users it is shared with or run by.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Stats
{
    using Eltaria.DataObject.Company.CopSettings;
    using Eltaria.DataObject.StatsV2.Request;
    using System;
    using System.Collections.Generic;

    public class StatsConfigRequest
    {
        public Guid CompanyId { get; set; }
        public Guid UserId { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Period { get; set; }
        /// <summary>
        /// Both dates are optional, and either one may be left null.
        /// </summary>
        public DateTime? DateStart { get; set; }
        public DateTime? DateEnd { get; set; }
        public string Timezone { get; set; }
        public bool IsDefault { get; set; }
        public bool IsPublic { get; set; }
        public ShareModeStatsConfig ShareMode { get; set; }
        public bool IsShared { get; set; }
        public bool IsAdmin { get; set; }
        public bool CanEdit { get; set; }
        public string Theme { get; set; }
        public PaidMediaSettingsConfig PaidMediaSettings { get; set; }
        public bool GroupIsHistoric { get; set; }
        public int? SuperAmbassador { get; set; }
        public string DefaultPage { get; set; }
        /// <summary>
        /// The two dictionaries and the four lists below start empty, so code can add to them
        /// without creating them first.
        /// </summary>
        public Dictionary<DimensionFilter, ConfigFilter> Filters { get; set; } = new Dictionary<DimensionFilter, ConfigFilter>();
        public Dictionary<string, string> Pages { get; set; } = new Dictionary<string, string>();
        /// <summary>
        /// These four are public fields, not properties, and the ids in SharedWith and Admins sit
        /// beside the user details held in the two Details lists.
        /// </summary>
        public List<Guid> SharedWith = new List<Guid>();
        public List<Guid> Admins = new List<Guid>();
        public List<UserConfigInfos> AdminDetails = new List<UserConfigInfos>();
        public List<UserConfigInfos> SharedWithDetails = new List<UserConfigInfos>();
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string GridSettings { get; set; }
    }
}
