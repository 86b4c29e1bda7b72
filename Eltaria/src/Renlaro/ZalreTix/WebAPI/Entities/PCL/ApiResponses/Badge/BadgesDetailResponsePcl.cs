/*
 * Returns a badge's detail view together with a user badge statistics object.
 */
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Badge.Front;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge
{
    public class BadgesDetailResponsePcl : ControllerResponsePcl
    {
        public MyBadgeDetailsSdo Badge { get; set; }
        public UserBadgeStatsSdo BadgeStats { get; set; }
    }
}
