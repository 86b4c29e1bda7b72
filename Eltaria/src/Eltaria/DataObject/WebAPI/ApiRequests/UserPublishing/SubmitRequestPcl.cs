using Eltaria.DataObject.UserPublishing;

namespace Eltaria.DataObject.WebAPI.ApiRequests.UserPublishing
{
    /// <summary>
    /// Posts in the UserPublishingPostSdo.
    /// This method is the controller used to approve publication.
    /// They're independant from the Request Controller, as the action isn't made independant from the PublicChannel.
    /// </summary>
    public class SubmitRequestPcl
    {
        /// <summary>
        /// PUT Content object
        /// </summary>
        public UserPublishingPostSdo Content { get; set; }

        /// <summary>
        ///False if the content should be published
        /// </summary>
        public bool IsDraftSave { get; set; }
    }
}
