/*
 * Dashboard summary totals: refresh time, user count, an optional licence count, internal and
 * external action totals, and reach figures for followers, Facebook friends and LinkedIn.
 */
using System;

namespace Eltaria.DataObject.Dashboard
{
    public class DashboardGlobalSummarySdo
    {
        public DateTime LastRefreshDate { get; set; }
        public int TotalNumberOfUsers { get; set; }
        public int? NbLicences { get; set; }
        public int TotalNumberOfInternalActions { get; set; }
        public int TotalNumberOfExternalActions { get; set; }

        public int FollowersReach { get; set; }
        public int FacebookFriendsReach { get; set; }
        public int LinkedinReach { get; set; }

    }
}
