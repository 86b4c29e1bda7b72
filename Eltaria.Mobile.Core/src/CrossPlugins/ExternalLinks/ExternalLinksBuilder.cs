/*
 * Turns web links into Twitter or Yammer app URIs, and builds a WhatsApp send link from text. Both
 * converters return the link unchanged as a Uri when parsing or building throws.
 */
using System;
using System.Linq;
using Eltaria.Mobile.Common.Extensions;

namespace Eltaria.Mobile.Core.CrossPlugins.ExternalLinks
{
    public class ExternalLinksBuilder
    {
        public static Uri GetTwitterUri(string link)
        {
            try
            {
                var uri = new Uri(link);
                var id = uri.Segments.Last();
                return new Uri($@"twitter://status?id={id}");
            }
            catch
            {
                return new Uri(link);
            }
        }

        public static Uri GetYammerUri(string link, bool useUrlMode)
        {
            try
            {
                var uri = new Uri(link);
                var lastPart = uri.Segments.Last(); // threads/xxxxx?config=threads_for_extension%26referrer_id=148372247
                // Segments[1] is the first path segment with its trailing slash kept, which is why
                // the template places threads/ directly after it. The same lastPart serves as both
                // the thread path and message_id.
                var halfLinkPart = uri.Segments[1]; // messages or groups/xxxxx/
                string yammerLink = $@"yammer://{halfLinkPart}threads/{lastPart}?message_id={lastPart}";

                // useUrlMode keeps the same path and query but swaps the app scheme for an https
                // web link.
                if (useUrlMode)
                    yammerLink = $@"https://www.yammer.com/{halfLinkPart}threads/{lastPart}?message_id={lastPart}";
                
                return new Uri(yammerLink);
            }
            catch
            {
                return new Uri(link);
            }
        }

        public static Uri GetWhatsAppUri(string text, string url)
        {
            var urlStr = "";

            // A non-empty url goes on its own line after the text. The whole message is then
            // form-encoded, so spaces become + in the query.
            if (!url.IsNullOrEmpty())
                urlStr = Environment.NewLine + url;

            var textEscaped = System.Net.WebUtility.UrlEncode(text + urlStr);

            return new Uri($"https://api.whatsapp.com/send?phone=&text={textEscaped}");
        }
    }
}
