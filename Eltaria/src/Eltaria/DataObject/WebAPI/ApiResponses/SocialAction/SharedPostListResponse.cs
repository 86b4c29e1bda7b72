/*
 * Response holding one page of wrapped content tiles as ResultList together with paging
 * information; both are null until the caller sets them.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Content.Tiles.WrappedTiles;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialAction
{
	public class SharedPostListResponse : ControllerResponsePcl
	{
		public IEnumerable<WrappedContentTileSdo> ResultList { get; set; }
		public PagingItemSdo PagingInfos { get; set; }
	}
}
