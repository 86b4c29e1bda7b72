/*
 * Grid rows plus a Total that is set independently of Items.Count.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.StatsV2.Summary
{
    public class StatsGridSdo
    {
        public List<StatsGridItemSdo> Items { get; set; } = new List<StatsGridItemSdo>();
        public int Total { get; set; }
    }
}
