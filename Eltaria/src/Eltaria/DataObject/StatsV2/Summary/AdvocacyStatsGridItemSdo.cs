/*
 * Adds integer counters and a SuperAmbassador flag to the shared StatsGridItemSdo columns, so
 * instances can be stored in StatsGridSdo.Items.
 */
namespace Eltaria.DataObject.StatsV2.Summary
{
    public class AdvocacyStatsGridItemSdo : StatsGridItemSdo
    {
        public int PotentialReach { get; set; }
        public int Share { get; set; }
        public int CompanyShare { get; set; }
        public int TotalActions { get; set; }
        public int Click { get; set; }
        public int Lead { get; set; }
        public int TwitterReaction { get; set; }
        public bool SuperAmbassador { get; set; }
    }
}
