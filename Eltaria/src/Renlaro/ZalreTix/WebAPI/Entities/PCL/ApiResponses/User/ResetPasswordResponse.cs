/*
 * Returns the outcome of a password reset as two integer codes: an error code and the forgotten
 * password type.
 */
using Renlaro.ZalreTix.WebAPI.Entities.Contract.ApiResponses;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.User
{
    public class ResetPasswordResponse : ControllerResponsePcl
    {
        public int ErrorCode { get; set; }

        /// <summary>
        /// CopMobileSettingsForgottenPasswordType
        /// </summary>
        public int ForgottenPasswordType { get; set; }
    }
}
