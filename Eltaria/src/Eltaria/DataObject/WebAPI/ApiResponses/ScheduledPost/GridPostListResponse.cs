/*
 * Controller response returning a page of scheduled grid posts, each with its schedule details,
 * plus paging information for that page.
 */
using System.Collections.Generic;

using Eltaria.DataObject.Common;
using Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.ScheduledPost
{
    public class GridPostListResponse : ControllerResponsePcl
    {
        public IEnumerable<GridPostScheduledSdo> ResultList { get; set; }
        public PagingItemSdo PagingInfos  { get; set; }
    }
}
