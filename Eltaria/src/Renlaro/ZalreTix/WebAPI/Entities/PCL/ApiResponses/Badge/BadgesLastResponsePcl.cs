/*
 * Returns a user badge record alongside a lightweight badge object.
 */
using Eltaria.DataObject.Badge;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge
{
    public class BadgesLastResponsePcl : ControllerResponsePcl
    {
        public UserBadgeSdo UserBadge { get; set; }
        public BadgeLightSdo Badge { get; set; }
    }
}
