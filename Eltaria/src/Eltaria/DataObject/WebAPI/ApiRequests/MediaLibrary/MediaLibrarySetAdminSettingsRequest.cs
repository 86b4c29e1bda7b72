namespace Eltaria.DataObject.WebAPI.ApiRequests.MediaLibrary
{
    /// <summary>
    /// Request to set the admin settings for media library
    /// </summary>
    public class MediaLibrarySetAdminSettingsRequest
    {
        /// <summary>
        /// Is the public folder available for all users
        /// </summary>
        /// <value><c>true</c> if this instance is public folder available for users; otherwise, <c>false</c>.</value>
        public bool? IsPublicFolderAvailableForUsers { get; set; }

        /// <summary>
        /// Is the front side media library enabled
        /// </summary>
        /// <value><c>true</c> if this instance is front side available for users; otherwise, <c>false</c>.</value>
        public bool? IsEnableFrontMediaLibrary { get; set; }
    }
}
