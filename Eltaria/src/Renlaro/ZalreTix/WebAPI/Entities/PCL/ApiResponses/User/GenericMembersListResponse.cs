/*
 * Holds one page of members of any MemberSdo type, each wrapped with its allowed actions, plus
 * paging information.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.User.MembersDirectory;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User
{
    public class GenericMembersListResponse<T> : ControllerResponsePcl where T : MemberSdo
    {
        public GenericMembersListResponse(){}

        /// <summary>
        /// Sets Success true, stores members in PaginatedMembers and gives PaginatedList a new
        /// empty list, so after this constructor the members are found only in PaginatedMembers.
        /// </summary>
        public GenericMembersListResponse(IEnumerable<EntityActionsWrapper<T>> members, PagingItemSdo pagingInfos)
        {
            Success = true;
            PaginatedMembers = members;
            PaginatedList = new List<T>();
            PagingInfos = pagingInfos;
        }

        public IEnumerable<EntityActionsWrapper<T>> PaginatedMembers { get; set; }
        public IEnumerable<T> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }
}
