/*
 * Returns one user badge statistics object on top of the base response.
 */
using Eltaria.DataObject.Badge;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge
{
    public class BadgeStatsResponsePcl : ControllerResponsePcl
    {
        public UserBadgeStatsSdo BadgeStats { get; set; }
    }
}
