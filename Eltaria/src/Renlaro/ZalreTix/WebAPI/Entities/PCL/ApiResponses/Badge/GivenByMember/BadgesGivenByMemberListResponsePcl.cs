/*
 * Returns lightweight badges; the constructor that takes a sequence assigns it to Badges and sets
 * Success to true, while the empty one sets nothing.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Badge;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge.GivenByMember
{
    public class BadgesGivenByMemberListResponsePcl : ControllerResponsePcl
    {
        public BadgesGivenByMemberListResponsePcl() { }
        public BadgesGivenByMemberListResponsePcl(IEnumerable<BadgeLightSdo> badges) { Badges = badges; Success = true; }
        public IEnumerable<BadgeLightSdo> Badges { get; set; }
    }
}
