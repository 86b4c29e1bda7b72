using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.Mfa
{
    /// <summary>
    /// Request representing the information needed to add a new platform-based MFA to a member.
    /// </summary>
    public class AddMfaRequest
    {
        /// <summary>
        /// This field is used to confirm the addition of the MFA.
        /// It represent a unique key provided from platform after initialization of the MFA
        /// </summary>
        [Required]
        public string Key { get; set; }

        /// <summary>
        /// An OTP code generated from a TOTP device
        /// </summary>
        [Required]
        public string Code { get; set; }
    }
}
