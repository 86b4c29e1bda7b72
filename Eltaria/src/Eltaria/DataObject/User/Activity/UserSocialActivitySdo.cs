/*
 * Gathers the data behind a user's social activity view: the chosen time filter, the action total,
 * line and pie charts, recent, consulted and scheduled posts, and points per network.
 * SocialActivityLimitTypeDetailed wraps one TemporalFilterTypeSdo together with a display name
 * from GetTrad and a lower-case text form. Its constructor sets all three values once.
 */
using Eltaria.DataObject.Filtering;
using Eltaria.DataObject.Post;
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.User.Activity
{
    public class UserSocialActivitySdo
    {
        public SocialActivityUserContext UserSocialActionsContext;

        public TemporalFilterTypeSdo Limit { get; set; }

        public int TotalNumberOfActions { get; set; }

        public string PlateformName { get; set; }

        public int LeaderBoardMyNbShares { get; set; }

        public SocialActivityChartLine ActionLineChart { get; set; }

        public SocialActivityChartPie ActionPieChart { get; set; }

        public SocialActivityChartPie NetworkPieChart { get; set; }

        public List<EltariaPostSdo> LstLatestActions { get; set; }

        public List<EltariaPostSdo> LstLatestPostsConsulted { get; set; }

        public List<EltariaPostSdo> LstScheduledPosts { get; set; }

        public bool IsGameHiddenForAllUsers { get; set; }

        public string OrgTimeZone { get; set; }

        public List<SocialActivityNetworkPoints> CompanyNetworkPoints { get; set; }
    }

    public class SocialActivityLimitTypeDetailed
    {
        public TemporalFilterTypeSdo Limit { get; set; }

        public string LimitName { get; set; }

        public string LimitString { get; set; }

        public SocialActivityLimitTypeDetailed(TemporalFilterTypeSdo limit)
        {
            Limit = limit;
            LimitName = limit.GetTrad();
            // ToLowerInvariant ignores the current culture, so a given enum name always turns into
            // the same lower-case string on any machine.
            LimitString = limit.ToString().ToLowerInvariant();
        }
    }
}
