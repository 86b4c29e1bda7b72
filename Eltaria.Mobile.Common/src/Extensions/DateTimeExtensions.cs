using System;
using Eltaria.Mobile.EmbeddedResources;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// A date never set: DateTime.MinValue, the default.
        /// </summary>
        public static bool IsMinOrDefault(this DateTime date)
        {
            return date == DateTime.MinValue;
        }

        /// <summary>
        /// Whether both dates fall on the same calendar day, whatever their times.
        /// </summary>
        public static bool EqualsDay(this DateTime date, DateTime other)
        {
            return date.Date == other.Date;
        }

        /// <summary>
        /// A live's date as the user reads it: local time, short date and time in the current
        /// culture.
        /// </summary>
        public static string ToLiveDisplay(this DateTime date)
        {
            return date.ToLocalTime().ToString("g");
        }

        /// <summary>
        /// A date that is set: neither null nor DateTime.MinValue.
        /// </summary>
        public static bool IsNotNullOrDefault(this DateTime? date)
        {
            return date.HasValue && date.Value != DateTime.MinValue;
        }

        /// <summary>
        /// A date as a chat list shows it, in local time: the time for today, the yesterday label
        /// for the day before, else the short date.
        /// </summary>
        public static string ChatTimeAgo(this DateTime date)
        {
            var local = date.Kind == DateTimeKind.Utc ? date.ToLocalTime() : date;
            if (local.Date == DateTime.Today)
            {
                return local.ToString("t");
            }

            return local.Date == DateTime.Today.AddDays(-1) ? ChatStrings.TxtYesterdayLabel : local.ToString("d");
        }

        /// <summary>
        /// How long ago a local date was, e.g. 3 hours earlier reads "3 hours ago" in the current
        /// culture; a later date reads as "in ...".
        /// </summary>
        public static string TimeAgoLocal(this DateTime date)
        {
            return TimeAgo(DateTime.Now - date);
        }

        /// <summary>
        /// As TimeAgoLocal, for a date in UTC.
        /// </summary>
        public static string TimeAgoUtc(this DateTime date)
        {
            return TimeAgo(DateTime.UtcNow - date);
        }

        /// <summary>
        /// Under a minute counts seconds, under an hour minutes, under a day hours, under 30 days
        /// days, under a year months (of 30 days), then years (of 365 days); a count of one uses
        /// the singular text.
        /// </summary>
        private static string TimeAgo(TimeSpan elapsed)
        {
            var isPast = elapsed >= TimeSpan.Zero;
            var span = elapsed.Duration();

            if (span.TotalMinutes < 1)
                return string.Format(isPast ? Ui.XSecondsAgo : Ui.XSecondsFromNow, (int)span.TotalSeconds);
            if (span.TotalHours < 1)
                return Count((int)span.TotalMinutes, isPast, Ui.OneMinuteAgo, Ui.XMinutesAgo, Ui.OneMinuteFromNow, Ui.XMinutesFromNow);
            if (span.TotalDays < 1)
                return Count((int)span.TotalHours, isPast, Ui.OneHourAgo, Ui.XHoursAgo, Ui.OneHourFromNow, Ui.XHoursFromNow);
            if (span.TotalDays < 30)
                return Count((int)span.TotalDays, isPast, Ui.OneDayAgo, Ui.XDaysAgo, Ui.OneDayFromNow, Ui.XDaysFromNow);
            if (span.TotalDays < 365)
                return Count((int)(span.TotalDays / 30), isPast, Ui.OneMonthAgo, Ui.XMonthsAgo, Ui.OneMonthFromNow, Ui.XMonthsFromNow);
            return Count((int)(span.TotalDays / 365), isPast, Ui.OneYearAgo, Ui.XYearsAgo, Ui.OneYearFromNow, Ui.XYearsFromNow);
        }

        private static string Count(int count, bool isPast, string oneAgo, string manyAgo, string oneFromNow, string manyFromNow)
        {
            if (count == 1)
                return isPast ? oneAgo : oneFromNow;

            return string.Format(isPast ? manyAgo : manyFromNow, count);
        }
    }
}
