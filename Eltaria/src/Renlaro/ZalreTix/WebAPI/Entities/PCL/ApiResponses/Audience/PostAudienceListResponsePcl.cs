/*
 * Paged response of post list items for an audience, with paging details; the empty constructor
 * leaves both null.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Post;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Audience
{
    public class PostAudienceListResponsePcl : ControllerResponsePcl
    {
        public PostAudienceListResponsePcl() { }
        public PagingItemSdo PagingInfos { get; set; }
        public IList<PostSocListItemSdo> PaginatedList { get; set; }
    }
}
