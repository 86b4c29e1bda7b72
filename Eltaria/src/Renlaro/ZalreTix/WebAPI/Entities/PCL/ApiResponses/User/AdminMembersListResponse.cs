/*
 * Specializes the generic members list for admin members; both constructors only forward to the
 * generic base, which does all the work of filling the page.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope;
using Eltaria.DataObject.User.MembersDirectory;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User
{
    public class AdminMembersListResponse : GenericMembersListResponse<AdminMemberSdo>
    {
        public AdminMembersListResponse()
        {
        }

        public AdminMembersListResponse(IEnumerable<EntityActionsWrapper<AdminMemberSdo>> members, PagingItemSdo pagingInfos) : base(members, pagingInfos)
        {
        }
    }
}
