/*
 * Response holding one page of user request form kind objects plus the paging information for that
 * page. Neither property has an initializer, so both are null until assigned.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.UserRequest;
using System.Collections.Generic;

namespace Eltaria.DataObject.WebAPI.ApiResponses.UserRequest
{
    public class ListUserRequestKindResponse : ControllerResponsePcl
    {
        public List<UserRequestFormKindSdo> PaginatedList { get; set; }

        public PagingItemSdo PagingInfos { get; set; }

        public ListUserRequestKindResponse()
        {
        }
    }
}
