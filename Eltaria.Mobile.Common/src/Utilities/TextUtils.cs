using System.Net;

namespace Eltaria.Mobile.Common.Utilities
{
    public static class TextUtils
    {
        /// <summary>
        /// Turns HTML character references (&amp;amp;, &amp;#39;, ...) back into the characters they
        /// stand for; null stays null.
        /// </summary>
        public static string DecodeHtml(string text)
        {
            return text == null ? null : WebUtility.HtmlDecode(text);
        }
    }
}
