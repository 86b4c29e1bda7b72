/*
 * Pairs an RSS feed URL with an optional list of extra request headers, and hands callers a copy
 * of that list.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Social.Rss
{
    public class RssFeedInfosSdo
    {
        public RssFeedInfosSdo(string url)
        {
            this.Url = url;
        }

        public RssFeedInfosSdo()
        {
        }

        public string Url { get; set; }
        public List<RssFeedHeaderSdo> Headers { get; set; }

        /// <summary>
        /// Returns a new list each time, or an empty one when Headers is null, so callers can add
        /// or remove entries without touching Headers; the header objects themselves are shared.
        /// </summary>
        public List<RssFeedHeaderSdo> GetHeaders()
        {
            return Headers?.ToList() ?? new List<RssFeedHeaderSdo>();
        }
    }
}
