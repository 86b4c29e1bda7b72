/*
 * An external user available for mentions: id, username, picture, full name and mention account
 * type.
 */
namespace Eltaria.DataObject.SocialNetwork.User
{
    public class SocialNetworkUserSdo
    {
        public SocialNetworkUserSdo()
        {
        }

        public string Id { get; set; }
        public string Username { get; set; }
        public string ProfileImage { get; set; }
        public string FullName { get; set; }
        public Social.SocialNetwork.MentionAccountTypeSdo MentionAccountType { get; set; }
    }
}
