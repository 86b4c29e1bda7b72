/*
 * Turns a scheduled-post range request into an ordered list of query pairs.
 */
using Eltaria.DataObject.PostScheduled;
using System.Collections.Generic;
using System.Globalization;

namespace Eltaria.Mobile.Client.Extensions.Calendar
{
    public static class CalendarRequestExtension
    {
        /// <summary>
        /// The date is formatted with "G" under en-US whatever the device culture, giving
        /// month/day/year with 12-hour time and AM/PM. Mode is sent as its integer value, and the
        /// offset is sent in minutes.
        /// </summary>
        public static List<KeyValuePair<string, string>> AsQueryParameters(this ScheduledPostListInRangeRequest request)
        {
            return new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("SelectedDate", request.SelectedDate.ToString("G", new CultureInfo("en-US"))),
                new KeyValuePair<string, string>("Mode", ((int)request.Mode).ToString()),
                new KeyValuePair<string, string>("TimeZoneOffsetInMinutes", request.TimeZoneOffsetInMinutes.ToString()),
            };
        }
    }
}
