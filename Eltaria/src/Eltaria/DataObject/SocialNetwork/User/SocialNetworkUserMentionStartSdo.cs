/*
 * One mention in text: the user plus integer start and end positions, which are not checked
 * against each other.
 */
namespace Eltaria.DataObject.SocialNetwork.User
{
    public class SocialNetworkUserMentionStartSdo
    {
        public SocialNetworkUserMentionStartSdo()
        {
        }

        public SocialNetworkUserSdo Mention { get; set; }
        public int StartPosition { get; set; }
        public int EndPosition { get; set; }
    }
}
