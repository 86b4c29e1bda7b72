/*
 * Author of an external comment: string id, display name, headline, picture and profile link.
 */
namespace Eltaria.DataObject.SocialNetwork.Comment
{
    public class ExternalCommentActorSdo
    {
        public ExternalCommentActorSdo()
        {
        }

        public string Id { get; set; }
        public string DisplayName { get; set; }
        public string Headline { get; set; }
        public string ProfilePicture { get; set; }
        public string ProfileLink { get; set; }
    }
}
