/*
 * Describes a post calendar query: a date window, a time-zone offset, a mode, a per-cell item cap
 * and filters over states, display types and channels, each with an All flag beside its list.
 * IsValidRequest should run before Filters is read, since it replaces a null Filters with the
 * all-inclusive default and then checks the limits.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Eltaria.DataObject.Post;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Posts.Calendar
{
    public class PostsCalendarRequestFiltersSdo
	{
		public PostsCalendarRequestFiltersSdo() { }
		/// <summary>
		/// Turns every All flag on and gives each list an empty instance instead of null.
		/// </summary>
		public static PostsCalendarRequestFiltersSdo Default() {
			return new PostsCalendarRequestFiltersSdo() {
				AllStates = true,
				AllChannels = true,
				AllDisplayTypes = true,
				States = new List<PostSocStateSdo>(),
				DisplayTypes = new List<PostDisplayTypeSdo>(),
				Channels = new List<Guid>()
			};
		}
		public bool AllStates { get; set; }
		public List<PostSocStateSdo> States { get; set; }

		public bool AllDisplayTypes { get; set; }
		public List<PostDisplayTypeSdo> DisplayTypes { get; set; }

		public bool AllChannels { get; set; }
		public List<Guid> Channels { get; set; }
	}
    public class PostsCalendarRequestSdo
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public bool IsFront { get; set; }
        public int TimeZoneOffsetInMinutes { get; set; } = 0;
        /// <summary>
        /// Newtonsoft reads and writes Mode as its enum name rather than a number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public CalendarRequestModePcl Mode { get; set; }

		public int MaxItemPerCell { get; set; } = 0;
		public PostsCalendarRequestFiltersSdo Filters { get; set; }

		public bool IsValidRequest() {
			if (Filters == null) Filters = PostsCalendarRequestFiltersSdo.Default();
			// Accepts spans of up to 50 days and per-cell caps of up to 500; 1 March to 20 April
			// at the same time of day is exactly 50 days and passes.
			return (End - Start).TotalDays <= 50 && MaxItemPerCell <= 500;
		}
    }
}
