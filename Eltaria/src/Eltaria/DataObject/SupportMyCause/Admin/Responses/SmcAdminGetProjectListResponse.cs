/*
 * Controller response for one page of admin projects: paging info plus items each wrapped in
 * EntityActionsWrapper, in a list that starts empty rather than null.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.PermissionScope;

namespace Eltaria.DataObject.SupportMyCause.Admin.Responses
{
    public class SmcAdminGetProjectListResponse : ControllerResponsePcl
    {
        public PagingItemSdo PagingInfos { get; set; }

        public List<EntityActionsWrapper<SmcAdminProjectListItemSdo>> PaginatedList { get; set; } = new List<EntityActionsWrapper<SmcAdminProjectListItemSdo>>();
    }
}
