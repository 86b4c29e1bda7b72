/*
 * Response holding one page of user request form list items, each wrapped in EntityActionsWrapper,
 * together with paging information. The list and the paging object both remain null until
 * assigned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.UserRequest;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserRequest
{
    public class ListUserRequestFormResponse : ControllerResponsePcl
    {
        public List<EntityActionsWrapper<UserRequestFormListSdo>> PaginatedList { get; set; }

        public PagingItemSdo PagingInfos { get; set; }

        public ListUserRequestFormResponse()
        {
        }
    }
}
