/*
 * Wraps the detail of one forgotten password request for the admin view in the shared response.
 */
using Eltaria.DataObject.ForgottenPassword;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ForgottenPassword
{
    public class ForgottentPasswordDemandAdminDetailResponsePcl : ControllerResponsePcl
    {
        public ForgottentPasswordDemandAdminDetailResponsePcl() { }

        public ForgottenPwdDemandDetailSdo Detail { get; set; }
    }
}
