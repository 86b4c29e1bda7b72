/*
 * Returns admin badge categories keyed by string, plus a flag telling whether badges are enabled.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Badge;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Badge.Admin
{
    public class BadgesAdminListResponsePcl : ControllerResponsePcl
    {
        public IDictionary<string, AdminCategorySdo> BadgesList { get; set; }
        public bool IsBadgeEnable { get; set; }
    }
}
