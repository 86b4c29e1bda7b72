/*
 * Extends StatsGridItemSdo with seven integer engagement counters, each a plain settable property
 * with nothing derived.
 */
namespace Eltaria.DataObject.StatsV2.Summary
{
    public class CampaignStatsGridItemSdo : StatsGridItemSdo
    {
        public int Share { get; set; }
        public int Click { get; set; }
        public int View { get; set; }
        public int Impression { get; set; }
        public int Post { get; set; }
        public int Comment { get; set; }
        public int Like { get; set; }
    }
}
