/*
 * Extends StatsGridItemSdo with engagement counters plus NbPosts and NbLines; none of these values
 * is computed inside the class.
 */
namespace Eltaria.DataObject.StatsV2.Summary
{
    public class InternalStatsGridItemSdo : StatsGridItemSdo
    {
        public int Like { get; set; }
        public int Comment { get; set; }
        public int View { get; set; }
        public int Impression { get; set; }
        public int Visit { get; set; }
        public int Share { get; set; }
        public int NbPosts { get; set; }
        public int NbLines { get; set; }
    }
}
