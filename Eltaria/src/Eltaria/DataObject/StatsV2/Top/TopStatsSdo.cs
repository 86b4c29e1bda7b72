/*
 * Top-stats list with a Symbol; both start empty rather than null.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.StatsV2.Top
{
    public class TopStatsSdo
    {
        public List<TopStatsItemSdo> Items { get; set; } = new List<TopStatsItemSdo>();
        public string Symbol { get; set; } = string.Empty;
    }
}
