/*
 * Controller response for one proposition's admin detail: the proposition wrapped in
 * EntityActionsWrapper, with the survey definition and the given responses beside it.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.PermissionScope;

namespace Eltaria.DataObject.SupportMyCause.Admin.Responses
{
    public class SmcAdminGetPropositionDetailResponse : ControllerResponsePcl
    {
        public EntityActionsWrapper<SmcAdminPropositionDetailSdo> Proposition { get; set; }
        public SmcAdminPropositionDetailSurveySdo Survey { get; set; }
        public SmcAdminPropositionDetailResponsesSdo Responses { get; set; }
    }
}
