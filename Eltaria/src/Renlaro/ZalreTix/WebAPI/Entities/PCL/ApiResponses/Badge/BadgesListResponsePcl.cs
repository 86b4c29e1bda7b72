/*
 * Returns a collection of front-end badge lists plus a flag telling whether badge assignment is
 * enabled.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Badge.Front;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge
{
    public class BadgesListResponsePcl : ControllerResponsePcl
    {
        public ICollection<BadgeFrontListSdo> FrontLists { get; set; }
        public bool IsBadgeAssignEnabled { get; set; }
    }
}
