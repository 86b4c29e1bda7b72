/*
 * Turns strings into TemporalFilterTypeSdo values. Null, empty or whitespace input is caught
 * before ToEnumSafe runs, so blank text always gives the caller's default or null.
 */
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.Filtering;

namespace Eltaria.DataObject.User.Activity
{
    public static class StringExtensions
    {
        public static TemporalFilterTypeSdo ToSocialActivityLimitType(this string str, TemporalFilterTypeSdo defaultValue)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return defaultValue;
            }

            return str.ToEnumSafe<TemporalFilterTypeSdo>(defaultValue, true);
        }

        /// <summary>
        /// Unlike the overload above, blank input gives null rather than a default, so callers can
        /// tell that no filter was supplied.
        /// </summary>
        public static TemporalFilterTypeSdo? ToSocialActivityLimitType(this string str)
        {
            if (string.IsNullOrWhiteSpace(str))
            {
                return null;
            }

            return str.ToEnumSafe<TemporalFilterTypeSdo>(true);
        }
    }
}
