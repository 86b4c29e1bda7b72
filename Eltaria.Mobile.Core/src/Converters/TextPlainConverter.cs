using System.Text.RegularExpressions;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Core.Converters
{
    /// <summary>
    /// Plain text of an HTML text: tags removed, &amp;nbsp; and other character references turned
    /// into their characters, outer white space trimmed. A length above 0 cuts the text to that
    /// many characters followed by "..."; 0 keeps it whole. Null gives an empty text.
    /// </summary>
    public static class TextPlainConverter
    {
        private static readonly Regex HtmlTag = new Regex("<[^>]*>", RegexOptions.Compiled);

        public static string Convert(string value, int length)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            var text = HtmlTag.Replace(value, string.Empty)
                .DecodeHtml()
                .Replace('\u00A0', ' ')
                .Trim();

            return length > 0 ? text.Truncate(length, true) : text;
        }
    }
}
