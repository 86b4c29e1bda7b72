/*
 * Fixes the generic members list to plain MemberSdo entries; the constructors just pass members
 * and paging to the generic base, which marks the response successful.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.User.MembersDirectory;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User
{
    public class MembersListResponse : GenericMembersListResponse<MemberSdo>
    {
        public MembersListResponse()
        {
        }

        public MembersListResponse(IEnumerable<EntityActionsWrapper<MemberSdo>> members, PagingItemSdo pagingInfos) : base(members, pagingInfos)
        {
        }
    }
}
