/*
 * String helpers for capitalising or lowercasing the first character, truncating text for display,
 * hashing to hex MD5, stripping markup from editable HTML and mapping network names to display
 * names. The case, truncation and cleaning helpers return an empty string for null or empty input,
 * and the case helpers do so for whitespace-only input too.
 */
using System;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Extensions
{
    public static class StringExtensions
    {
        public static string UppercaseFirst(this string s)
        {
            // Whitespace-only input becomes empty rather than being returned as is; ToUpper uses
            // the current culture, unlike the Invariant variants.
            if (string.IsNullOrWhiteSpace(s))
            {
                return string.Empty;
            }

            var a = s.ToCharArray();
            a[0] = char.ToUpper(a[0]);
            return new string(a);
        }
        public static string UppercaseFirstInvariant(this string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return string.Empty;
            }

            var a = s.ToCharArray();
            a[0] = char.ToUpperInvariant(a[0]);
            return new string(a);
        }

        public static string LowercaseFirstInvariant(this string s)
        {
            if (string.IsNullOrWhiteSpace(s))
            {
                return string.Empty;
            }

            var a = s.ToCharArray();
            a[0] = char.ToLowerInvariant(a[0]);
            return new string(a);
        }

        public static string CutStringSdo(this string value, int maxchars, string end = "...", bool avoidWordsCut = true)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }

            // A value exactly maxchars long is not returned as is: it goes through the cut and
            // gains the suffix.
            if (value.Length < maxchars)
            {
                return value;
            }

            var maxIndex = maxchars;
            if (avoidWordsCut)
            {
                // Searches backwards from index maxchars for a space: "hello world again" with
                // maxchars 12 finds the space at 11 and returns "hello world...". A space at index
                // 0, or no space, falls back to a hard cut at maxchars.
                var lastIndex = value.LastIndexOf(" ", maxchars, StringComparison.Ordinal);
                maxIndex = lastIndex > 0 ? lastIndex : maxchars;
            }

            // The result may be longer than maxchars by the length of end.
            return value.Substring(0, maxIndex).Trim() + end;
        }

        public static string SdoGetMd5Hash(this string input)
        {
            // Encoding.Default differs between runtimes and systems, so non-ASCII input can hash
            // differently; the output is 32 uppercase hex characters.
            var md5 = MD5.Create();
            var defaultBytes = Encoding.Default.GetBytes(input);
            var hash = md5.ComputeHash(defaultBytes);

            var sb = new StringBuilder();
            for (var i = 0; i < hash.Length; i++)
            {
                sb.Append(hash[i].ToString("X2"));
            }
            return sb.ToString();
        }

        public static string CleanContentEditableHtml(this string desc, bool allowBr = false)
        {
            if (string.IsNullOrEmpty(desc))
            {
                return string.Empty;
            }

            // Decoding comes first, so encoded tags such as "&lt;b&gt;" also become real tags and
            // are stripped below.
            desc = WebUtility.HtmlDecode(desc);

            if (allowBr)
            {
                // Both <br> and <br/> become a placeholder that the tag regex does not match, and
                // are restored as <br> afterwards; other forms such as <br /> or <BR> are
                // stripped.
                desc = Regex.Replace(desc, "(<br>|<br/>)", "%%newline%%");
            }

            // The non-greedy match removes each <...> span, including ones spanning newlines:
            // "<b>Hi</b> there" becomes "Hi there". A lone < with no later > is kept.
            desc = Regex.Replace(desc, "<(.|\\n)*?>", string.Empty);

            if (allowBr)
            {
                desc = Regex.Replace(desc, "%%newline%%", "<br>");
            }

            // Character 160 is the non-breaking space that HtmlDecode produces from &nbsp;; it
            // becomes an ordinary space.
            desc = desc.Replace(Convert.ToChar(160).ToString(), " ");

            return desc;
        }

        public static string GetNetworkDisplayName(this string networkName)
        {
            // When the conversion gives none, the input string itself is returned, so any name not
            // mapped to a network is echoed back unchanged.
            var enumNn = networkName.ToEnumSafe<SocialNetworkNameSdo>(SocialNetworkNameSdo.none, true);
            if (enumNn == SocialNetworkNameSdo.none)
            {
                return networkName;
            }

            return enumNn.GetDisplayName();
        }
    }
}
