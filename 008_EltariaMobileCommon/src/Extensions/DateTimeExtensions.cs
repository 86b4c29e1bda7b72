using System;

namespace Eltaria.Mobile.Common.Extensions
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// A live's date as the user reads it: local time, short date and time in the current
        /// culture.
        /// </summary>
        public static string ToLiveDisplay(this DateTime date)
        {
            return date.ToLocalTime().ToString("g");
        }
    }
}
