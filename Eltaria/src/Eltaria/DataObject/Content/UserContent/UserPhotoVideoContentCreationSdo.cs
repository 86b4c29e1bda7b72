/*
 * Creation request for user photo or video content, fixed to the PhotoVideo kind. It holds
 * per-language entries, draft and sharing flags, and the spoken language of the video.
 */
namespace Eltaria.DataObject.Content.UserContent
{
    public class UserPhotoVideoContentCreationSdo : BaseUserContentCreationSdo
    {
        public UserPhotoVideoContentCreationSdo() : base(UserContentCreationDiscriminatorSdo.PhotoVideo)
        { }

        public LocalizedUserPhotoVideoContentCreationSdo[] Contents { get; set; }
        public bool ShouldSaveAsDraft { get; set; }
        public bool AllowUsersToShareOnSocialNetwork { get; set; }

        public string VideoSpokenLanguage { get; set; }
    }
}
