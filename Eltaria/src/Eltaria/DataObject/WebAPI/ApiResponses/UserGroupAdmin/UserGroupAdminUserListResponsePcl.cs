/*
 * Response holding one page of user group user list entries plus its paging information. The
 * explicit parameterless constructor only runs the base default constructor.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.UserGroup;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserGroupAdmin
{
	public class UserGroupAdminUserListResponsePcl : ControllerResponsePcl
	{
		public UserGroupAdminUserListResponsePcl()
		{
		}

		public PagingItemSdo PagingInfos { get; set; }

		public IList<UserGroupUserListSdo> PaginatedList { get; set; }
	}
}
