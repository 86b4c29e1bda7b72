using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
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

        public static bool IsNull(this string value)
        {
            return value == null;
        }

        public static bool IsNotNull(this string value)
        {
            return value != null;
        }

        /// <summary>
        /// "hello world" gives "Hello world"; null and empty text come back as they are.
        /// </summary>
        public static string ToFirstLetterUpperCase(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            return char.ToUpper(value[0], CultureInfo.CurrentCulture) + value.Substring(1);
        }

        /// <summary>
        /// Case and accents are ignored on both sides, so "jose" is found in "José Ruiz". A null
        /// text contains nothing; a null or empty term is found in any text.
        /// </summary>
        public static bool ContainsIgnoreCaseAndAccent(this string value, string term)
        {
            if (value == null)
            {
                return false;
            }

            return RemoveAccents(value).IndexOf(RemoveAccents(term ?? string.Empty), StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// The first http or https address in the text, or null when it has none.
        /// </summary>
        public static string ExtractFirstUrl(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            var match = Regex.Match(value, @"https?://[^\s<>""]+", RegexOptions.IgnoreCase);
            return match.Success ? match.Value : null;
        }

        /// <summary>
        /// Text longer than maxLength is cut to maxLength characters, followed by "..." when
        /// withEllipsis is true.
        /// </summary>
        public static string Truncate(this string value, int maxLength, bool withEllipsis)
        {
            if (value == null || value.Length <= maxLength)
            {
                return value;
            }

            return value.Substring(0, maxLength) + (withEllipsis ? "..." : string.Empty);
        }

        /// <summary>
        /// The date a text holds, read in the invariant culture (an ISO date such as
        /// "2021-03-04T00:00:00" reads as 4 March 2021); default when it holds none.
        /// </summary>
        public static DateTime ToDateTime(this string value)
        {
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out var date) ? date : default;
        }

        /// <summary>
        /// Null or empty, as a token that marks the end of a list.
        /// </summary>
        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// The value without any white space, so an address typed with spaces still reads as one.
        /// </summary>
        public static string RemoveSpaces(this string value)
        {
            return value == null ? null : new string(value.Where(c => !char.IsWhiteSpace(c)).ToArray());
        }

        /// <summary>
        /// An email address: a local part, one @, and a domain holding a dot, with no white space.
        /// </summary>
        public static bool IsEmail(this string value)
        {
            return !string.IsNullOrWhiteSpace(value)
                   && Regex.IsMatch(value, @"^[^@\s]+@[^@\s]+\.[^@\s.]+$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// An absolute http or https address with a host.
        /// </summary>
        public static bool IsWebsite(this string value)
        {
            return Uri.TryCreate(value, UriKind.Absolute, out var uri)
                   && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)
                   && !string.IsNullOrEmpty(uri.Host);
        }

        /// <summary>
        /// Text longer than maxLength is cut at the last space within maxLength characters, so no
        /// word is split ("Hello big world" at 10 gives "Hello big"), followed by "..." when
        /// withEllipsis is true. A first word longer than maxLength is cut at maxLength.
        /// </summary>
        public static string TruncateAtWord(this string value, int maxLength, bool withEllipsis)
        {
            if (value == null || value.Length <= maxLength)
            {
                return value;
            }

            var cut = value.Substring(0, Math.Max(0, maxLength));
            // The word is whole when the next character is a space.
            var lastSpace = char.IsWhiteSpace(value[cut.Length]) ? cut.Length : cut.LastIndexOf(' ');
            if (lastSpace > 0)
            {
                cut = cut.Substring(0, lastSpace);
            }

            return cut.TrimEnd() + (withEllipsis ? "..." : string.Empty);
        }

        /// <summary>
        /// Whether the text, white space aside, is a single emoji: one grapheme (a flag, a keycap or
        /// a joined family counts as one) that is a pictograph or carries the emoji presentation
        /// selector. "👍" and " 👨‍👩‍👧 " are one emoji; "👍👍", "a" and "" are not.
        /// </summary>
        public static bool ContainsOneEmojiOnly(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
            {
                return false;
            }

            var text = value.Trim();
            if (new StringInfo(text).LengthInTextElements != 1)
            {
                return false;
            }

            // U+FE0F asks for the emoji presentation, U+20E3 makes a keycap.
            if (text.Contains('\uFE0F') || text.Contains('\u20E3'))
            {
                return true;
            }

            var first = Rune.GetRuneAt(text, 0).Value;
            return (first >= 0x1F000 && first <= 0x1FAFF)
                   || (first >= 0x2600 && first <= 0x27BF)
                   || (first >= 0x2300 && first <= 0x23FF)
                   || (first >= 0x2B00 && first <= 0x2BFF);
        }

        private static string RemoveAccents(string value)
        {
            var decomposed = value.Normalize(NormalizationForm.FormD);
            return new string(decomposed.Where(c => CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark).ToArray())
                .Normalize(NormalizationForm.FormC);
        }
    }
}
