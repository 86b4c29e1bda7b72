/*
 * Pairs display-formatted stats with a PotId Guid.
 */
using System;

namespace Eltaria.DataObject.Post
{
    public class GlobalStatsExtendedSdo
    {
        public GlobalStatsViewSdo Stats { get; set; }
        public Guid PotId { get; set; }
    }
}
