using Eltaria.DataObject.PermissionScope.ProfileAdmin;


namespace Eltaria.DataObject.WebAPI.ApiResponses.Profile.Admin
{
    /// <summary>
    /// Same shape as ProfileAdminEditDetailResponse, but it carries ProfileAdminInfosSdo from the
    /// ProfileAdmin namespace instead of ProfileAdminSdo.
    /// </summary>
    public class ProfileAdminInfosResponse : Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ControllerResponsePcl
    {
        public ProfileAdminInfosResponse(bool success, string message) : base(success, message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProfileAdminInfosResponse"/> class.
        /// /// </summary>
        public ProfileAdminInfosResponse(ProfileAdminInfosSdo profile)
        {
            // The implicit base() call takes no flag, so Success is set here. Profile is null if
            // null is passed.
            Success = true;
            Profile = profile;
        }

        /// <summary>
        /// Gets or sets the profile details for the admin edit request.
        /// </summary>
        public ProfileAdminInfosSdo Profile { get; set; }
    }
}
