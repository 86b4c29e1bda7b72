/*
 * Carries an admin password change: a change key, the admin's own password, and the new password
 * typed twice.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequest.ForgottenPassword
{
    public class ChangeUserPasswordAdminRequestPcl
    {
        public string ChangePwdKey { get; set; }
        public string AdminPassword { get; set; }
        public string NewPassword { get; set; }
        public string NewPasswordConfirm { get; set; }
    }
}
