/*
 * Describes a calendar query with a date range, accounts, states, time zone offset, display mode
 * and per-cell item limit.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Eltaria.DataObject.SocialMediaPublishing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.WebAPI.ApiRequests.SocialMediaPublishing
{
    public class CalendarRequestPcl
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public List<CalendarRequestAccountPcl> Accounts { get; set; }
        /// <summary>
        /// States starts as an empty list, so it is never null unless set to null.
        /// </summary>
        public List<SmpStateSdo> States { get; set; } = new List<SmpStateSdo>();

        public int TimeZoneOffsetInMinutes { get; set; }

        /// <summary>
        /// Newtonsoft writes and reads Mode as the enum member name.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public CalendarRequestModePcl Mode { get; set; }

        public int MaxItemPerCell { get; set; }

        /// <summary>
        /// Is Request is valid ? return an log message if not.
        /// </summary>
        /// <returns></returns>
        public string IsValidRequestErrorLogMessage()
        {
            // Returns null when the request is valid, or else the message of the first failed
            // check. A span of 50.5 days fails, and exactly 50 days passes.
            var days = (End - Start).TotalDays;
            if (days > 50) { return $"50 days maximum - but {days} here"; }
            // A null Accounts list and an empty one both fail here.
            if (Accounts?.Any() != true) { return "no accounts selected"; }
            if (MaxItemPerCell > 500) { return $"500 items per cell max, but asked {MaxItemPerCell}"; }
            return null;
        }
    }
}
