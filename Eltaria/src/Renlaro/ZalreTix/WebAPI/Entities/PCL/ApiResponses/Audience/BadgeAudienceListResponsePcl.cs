/*
 * Paged response listing badges for the audience admin view, with paging details; both properties
 * start as null.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Badge;
using Eltaria.DataObject.Common;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Audience
{
    public class BadgeAudienceListResponsePcl : ControllerResponsePcl
    {
        public BadgeAudienceListResponsePcl() { }
        public PagingItemSdo PagingInfos { get; set; }
        public IList<AdminAudienceBadgeSdo> PaginatedList { get; set; }
    }
}
