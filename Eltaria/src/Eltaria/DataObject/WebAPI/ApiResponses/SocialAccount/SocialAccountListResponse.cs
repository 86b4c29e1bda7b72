using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.SocialAccount.List;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialAccount
{
	/// <summary>
	/// One page of social accounts plus the paging data.
	/// </summary>
	public class SocialAccountListResponse : ControllerResponsePcl
	{
		public IEnumerable<SocialAccountListItemSdo> PaginatedList { get; set; }

		public PagingItemSdo PagingInfos { get; set; }
	}
}
