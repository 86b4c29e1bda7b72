/*
 * Converts each counter of a GlobalStatsSdo into a display string, so that zero and negative
 * values both show as a dash instead of a number.
 */
namespace Eltaria.DataObject.Post
{
    public class GlobalStatsViewSdo
    {
        /// <summary>
        /// The constructor reads every counter from stats, so a null argument throws
        /// NullReferenceException. Example: Reach 0 gives "-", and Reach 1250 gives "1250".
        /// </summary>
        public GlobalStatsViewSdo(GlobalStatsSdo stats)
        {
            NbSocialActions = stats.NbSocialActions > 0 ? stats.NbSocialActions.ToString() : "-";
            NbSocialActionsSoc = stats.NbSocialActionsSoc > 0 ? stats.NbSocialActionsSoc.ToString() : "-";
            Reach = stats.Reach > 0 ? stats.Reach.ToString() : "-";
            InternalViewsCount = stats.InternalViewsCount > 0 ? stats.InternalViewsCount.ToString() : "-";
            LeadCount = stats.LeadCount > 0 ? stats.LeadCount.ToString() : "-";
            HitCount = stats.HitCount > 0 ? stats.HitCount.ToString() : "-";
            ExtReacLike = stats.ExtReacLike > 0 ? stats.ExtReacLike.ToString() : "-";
            ExtReacShare = stats.ExtReacShare > 0 ? stats.ExtReacShare.ToString() : "-";
        }
        public string NbSocialActions { get; set; }
        public string NbSocialActionsSoc { get; set; }
        public string Reach { get; set; }
        public string InternalViewsCount { get; set; }
        public string LeadCount { get; set; }
        public string HitCount { get; set; }
        public string ExtReacLike { get; set; }
        public string ExtReacShare { get; set; }
    }
}
