/*
 * Response returning user request list items wrapped in EntityGroupWrapper, exposed as Result
 * rather than PaginatedList, alongside paging information. Both are null until a caller sets them.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.UserRequest;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserRequest
{
    public class ListUserRequestResponse : ControllerResponsePcl
    {
        public IEnumerable<EntityGroupWrapper<UserRequestListSdo>> Result { get; set; }

        public PagingItemSdo PagingInfos { get; set; }

        public ListUserRequestResponse()
        {
        }
    }
}
