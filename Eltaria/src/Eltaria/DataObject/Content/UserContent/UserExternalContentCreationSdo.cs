/*
 * Creation request for user external content, fixed to the ExternalContent kind. It holds one
 * entry per language plus the content link and the bookmark and sharing flags.
 */
namespace Eltaria.DataObject.Content.UserContent
{
    public class UserExternalContentCreationSdo : BaseUserContentCreationSdo
    {
        public UserExternalContentCreationSdo() : base(UserContentCreationDiscriminatorSdo.ExternalContent)
        { }

        public LocalizedUserExternalContentCreationSdo[] Contents { get; set; }
        public string ContentUrl { get; set; }
        public bool ShouldBookmark { get; set; }
        public bool AllowUsersToShareOnSocialNetwork { get; set; }
    }
}
