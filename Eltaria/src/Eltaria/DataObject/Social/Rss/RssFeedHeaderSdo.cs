/*
 * Represents one HTTP header, as a key and value, that is sent when an RSS feed is fetched, and
 * can tell whether that header is the user agent.
 */
using System;

namespace Eltaria.DataObject.Social.Rss
{
    public class RssFeedHeaderSdo
    {
        public RssFeedHeaderSdo() { }

        public RssFeedHeaderSdo(string k, string v)
        {
            Key = k;
            Value = v;
        }

        public string Key { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// The check ignores case under the invariant culture, so "User-Agent" matches; a null Key
        /// returns false.
        /// </summary>
        public bool IsUserAgentHeader()
        {
            return "user-agent".Equals(Key, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
