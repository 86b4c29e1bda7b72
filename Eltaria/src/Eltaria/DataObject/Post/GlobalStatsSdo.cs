/*
 * Holds raw integer counters for social actions, reach, internal views, leads, hits and external
 * likes and shares; GlobalStatsViewSdo turns them into display strings.
 */
namespace Eltaria.DataObject.Post
{
    public class GlobalStatsSdo
    {
        public int NbSocialActions { get; set; }
        public int NbSocialActionsSoc { get; set; }
        public int Reach { get; set; }
        public int InternalViewsCount { get; set; }
        public int LeadCount { get; set; }
        public int HitCount { get; set; }
        public int ExtReacLike { get; set; }
        public int ExtReacShare { get; set; }

    }
}
