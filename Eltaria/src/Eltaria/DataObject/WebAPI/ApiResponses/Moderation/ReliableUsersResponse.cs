/*
 * One page of ReliableUserSdo entries plus the PagingItemSdo paging details, on top of
 * ControllerResponsePcl's inherited fields.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Moderation;
using Eltaria.DataObject.Common;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Moderation;

public class ReliableUsersResponse : ControllerResponsePcl
{
	public IEnumerable<ReliableUserSdo> PaginatedList { get; set; }
	public PagingItemSdo PagingInfos { get; set; }
}
