/*
 * Controller response carrying one detailed admin project wrapped in EntityActionsWrapper.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.PermissionScope;

namespace Eltaria.DataObject.SupportMyCause.Admin.Responses
{
    public class SmcAdminGetProjectResponse : ControllerResponsePcl
    {
        public EntityActionsWrapper<SmcAdminDetailedProjectSdo> Project { get; set; }
    }
}
