/*
 * Returns one user badge statistics object for the admin view.
 */
using Eltaria.DataObject.Badge;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge.Admin
{
    public class BadgesAdminStatsResponsePcl : ControllerResponsePcl
    {
        public UserBadgeStatsSdo BadgeStats { get; set; }
    }
}
