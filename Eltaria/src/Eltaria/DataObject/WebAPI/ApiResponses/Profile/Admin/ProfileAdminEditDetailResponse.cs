using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.PermissionScope.AdminProfile;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Profile.Admin
{
    /// <summary>
    /// Represents the response for a profile admin edit detail request.
    /// </summary>
    public class ProfileAdminEditDetailResponse : ControllerResponsePcl
    {
        /// <summary>
        /// Failure overload: Profile is never set here, so it stays null.
        /// </summary>
        public ProfileAdminEditDetailResponse(bool success, string message) : base(success, message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileAdminEditDetailResponse"/> class.
        /// /// </summary>
        public ProfileAdminEditDetailResponse(ProfileAdminSdo profile)
        {
            // The parameterless base constructor is called implicitly and takes no flag, so
            // Success has to be set here.
            Success = true;
            Profile = profile;
        }

        /// <summary>
        /// Gets or sets the profile details for the admin edit request.
        /// </summary>
        public ProfileAdminSdo Profile { get; set; }
    }
}
