/*
 * Controller response returning a page of scheduled posts as wrapped content tiles, plus paging
 * information for that page.
 */
using System.Collections.Generic;

using Eltaria.DataObject.Common;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Content.Tiles.WrappedTiles;

namespace Eltaria.DataObject.WebAPI.ApiResponses.ScheduledPost
{
    public class ScheduledPostListResponse : ControllerResponsePcl
    {
        public IEnumerable<WrappedContentTileSdo> ResultList { get; set; }
        public PagingItemSdo PagingInfos  { get; set; }
    }
}
