using Eltaria.DataObject.Extensions;
using System;

namespace Eltaria.DataObject.WebAPI.ApiRequests.SocialWall
{
    public class SocialWallFilterSdo
    {
        /// <summary>
        /// field to be filtered
        /// </summary>
        public SocialWallFieldSdo Field { get; set; }

        /// <summary>
        /// Expected filter Json value (string, int, bool, guid, etc.)
        /// </summary>
        public string JsonValue { get; set; }

        /// <summary>
        /// Returns the JsonValue expecting it is a Guid
        /// </summary>
        /// <returns></returns>
        public Guid GetGuidValue()
        {
            // Guid.Parse throws FormatException on malformed text and ArgumentNullException on
            // null.
            return Guid.Parse(JsonValue);
        }

        /// <summary>
        /// Returns the JsonValue expecting it is a DateTime
        /// </summary>
        /// <returns></returns>
        public DateTime GetDateTimeValue()
        {
            // DateTime.Parse reads the text with the current culture, so day-first or month-first
            // input depends on the server. Malformed text throws FormatException.
            return DateTime.Parse(JsonValue);
        }

        /// <summary>
        /// Returns the JsonValue expecting it is a ValueType
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetEnumValue<T>() where T : struct
        {
            // default(T) is the fallback, which is the enum's zero value.
            return EnumExtensions.ToEnumSafe(JsonValue, default(T), true);
        }

        /// <summary>
        /// Returns the JsonValue expecting it is a ValueType
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="def">The default value returned if the current value is empty</param>
        /// <returns></returns>
        public T GetEnumValue<T>(T def) where T : struct
        {
            // Same as above, with a caller-chosen fallback.
            return EnumExtensions.ToEnumSafe(JsonValue, def, true);
        }
    }
}
