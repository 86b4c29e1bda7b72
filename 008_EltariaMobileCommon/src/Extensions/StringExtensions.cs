using System;
using Eltaria.Mobile.Common.Utilities;

namespace Eltaria.Mobile.Common.Extensions
{
    /// <summary>
    /// string helpers in extension form, so they read on a value that may be null.
    /// </summary>
    public static class StringExtensions
    {
        public static bool IsNullOrWhiteSpace(this string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static bool IsNotNullOrWhiteSpace(this string value)
        {
            return !string.IsNullOrWhiteSpace(value);
        }

        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNotNullOrEmpty(this string value)
        {
            return !string.IsNullOrEmpty(value);
        }

        public static string DecodeHtml(this string value)
        {
            return TextUtils.DecodeHtml(value);
        }

        public static string ValueOrEmpty(this string value)
        {
            return value ?? string.Empty;
        }

        /// <summary>
        /// Text longer than maxLength is cut and ends with "...", the whole staying within
        /// maxLength.
        /// </summary>
        public static string TruncateText(this string value, int maxLength)
        {
            if (value == null || value.Length <= maxLength)
            {
                return value;
            }

            return value.Substring(0, Math.Max(0, maxLength - 3)) + "...";
        }
    }
}
